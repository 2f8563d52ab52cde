using UnityEngine;

public class UICanvas : MonoBehaviour
{
    // The level-complete menu; it stays inactive until the sausage reaches the finish.
    public GameObject levelComplete;
}
