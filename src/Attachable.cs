/*
 * Latches the sausage to this object on first contact. When a child named with "part" hits it
 * while no body is attached, that part is frozen as Static, and SausageControl is told which part
 * is held, which end to fling and which object holds it. SausageControl.ApplyForce later undoes
 * the freeze and the ignored collision.
 */
using UnityEngine;

public class Attachable : MonoBehaviour {


    SausageControl sausageControl;
    public Collider2D thiscollider;

	// Use this for initialization
	void Start () {
        sausageControl = FindObjectOfType<SausageControl>();
        thiscollider = GetComponent<Collider2D>();

    }
	
    void OnCollisionEnter2D (Collision2D other)
    {
           
        if(other.gameObject.name.Contains("part"))
        {
            if(!sausageControl.isBodyAttached)
            Collision(other);

        }
    }


    void Collision (Collision2D other)
    {
        other.gameObject.GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Static;
        sausageControl.attachedGO = other.gameObject;
        // Touching part-5 makes part-1 the flung end, while part-1 or any middle part makes part-5
        // the flung end.
        if(other.gameObject.name=="part-1")
        {
            sausageControl.movableGO = sausageControl.tempRB5.gameObject;
        }
        else if (other.gameObject.name == "part-5")
        {
            sausageControl.movableGO = sausageControl.tempRB1.gameObject;
        }
        else
        {
            sausageControl.movableGO = sausageControl.tempRB5.gameObject;
        }
        sausageControl.holderGO = gameObject;


        Physics2D.IgnoreCollision(thiscollider, other.gameObject.GetComponent<Collider2D>());
        sausageControl.isBodyAttached = true;
    }

}
