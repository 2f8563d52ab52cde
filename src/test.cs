using UnityEngine;
using System.Threading;
public class test : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {

        Thread t = new Thread(testThread);
        t.Start();
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Runs on a worker thread; Unity object members such as gameObject.name are main-thread only.
    /// </summary>
    void testThread()
    {
        Debug.Log(this.gameObject.name);
    }

}
