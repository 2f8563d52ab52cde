using UnityEngine;
using System.Threading;
public class test : MonoBehaviour
{
    string objectName;
    // Start is called before the first frame update
    void Start()
    {
        // Read here, as Unity object members such as gameObject.name are main-thread only.
        objectName = this.gameObject.name;

        Thread t = new Thread(testThread);
        t.Start();
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Runs on a worker thread and logs the name that Start read.
    /// </summary>
    void testThread()
    {
        Debug.Log(objectName);
    }

}
