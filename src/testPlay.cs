using UnityEngine;

public class testPlay : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Reached by name through SendMessage, BroadcastMessage or SendMessageUpwards from BtnManager.
    /// </summary>
    public void Mytest()
    {
        Debug.Log(this.gameObject.name + "+++++++");
    }
}
