using UnityEngine;
using UnityEngine.SceneManagement;

public class Boundaries : MonoBehaviour {

    SausageControl sausageControl;

	// Use this for initialization
	void Start () {
        sausageControl = FindObjectOfType<SausageControl>();
	}
	
    void OnCollisionEnter2D (Collision2D collision)
    {
        //Use when colliding with final boundaries  
        if(collision.gameObject.name.Contains("part") && !sausageControl.levelCompleted)
        {
            SceneManager.LoadScene(SceneManager.GetActiveScene().name);
        }
    }

}
