using UnityEngine;

/// <summary>
/// Empty component; it serves only as the type that BtnManager searches for.
/// </summary>
public class testFind : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
