/*
 * Grabs the sausage with a FixedJoint2D on first contact. It zeroes every part's motion, connects
 * the touching part to the joint, and registers the part, the end to fling and this holder with
 * SausageControl. Holders whose tag contains "Static" also make the part Kinematic. SausageControl
 * switches the ignored collision back on after a fling.
 */
using UnityEngine;

public class Holder : MonoBehaviour
{

    SausageControl sausageControl;
    public Collider2D thiscollider;
    public FixedJoint2D fixedJoint2D;
    public Rigidbody2D rb2D;

    // Use this for initialization
    void Start()
    {
        sausageControl = FindObjectOfType<SausageControl>();
        thiscollider = GetComponent<Collider2D>();
        fixedJoint2D = GetComponent<FixedJoint2D>();
        rb2D = GetComponent<Rigidbody2D>();
    }

    void OnCollisionEnter2D(Collision2D collision)
    {

        if (collision.gameObject.name.Contains("part"))
        {
            if(!sausageControl.isBodyAttached)            
            Collision(collision);

        }
    }

    void Collision(Collision2D col)
    {
        // Zeroing all five parts first stops the sausage from swinging or spinning on at its
        // approach speed once it is held.
        ResetingVelocity();
     
        if(gameObject.tag.Contains("Static"))
        {
            // Kinematic keeps the part from being moved by forces while it is held, and ApplyForce
            // sets it back to Dynamic.
            col.gameObject.GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Kinematic;
           
        }
        fixedJoint2D.connectedBody = col.gameObject.GetComponent<Rigidbody2D>();

       
        sausageControl.attachedGO = col.gameObject;
        // If part-1 is held, part-5 is flung, and if part-5 is held, part-1 is flung. Any middle
        // part falls back to part-5.
        if (col.gameObject.name == "part-1")
        {
            sausageControl.movableGO = sausageControl.tempRB5.gameObject;
        }
        else if (col.gameObject.name == "part-5")
        {
            sausageControl.movableGO = sausageControl.tempRB1.gameObject;
        }
        else
        {
            sausageControl.movableGO = sausageControl.tempRB5.gameObject;
        }
        Physics2D.IgnoreCollision(thiscollider, col.gameObject.GetComponent<Collider2D>());
        sausageControl.holderGO = gameObject;
        sausageControl.isBodyAttached = true;
    }

    void ResetingVelocity()
    {
        sausageControl.tempRB1.velocity = Vector2.zero;
        sausageControl.tempRB2.velocity = Vector2.zero;
        sausageControl.tempRB3.velocity = Vector2.zero;
        sausageControl.tempRB4.velocity = Vector2.zero;
        sausageControl.tempRB5.velocity = Vector2.zero;

        sausageControl.tempRB1.angularVelocity = 0;
        sausageControl.tempRB2.angularVelocity = 0;
        sausageControl.tempRB3.angularVelocity = 0;
        sausageControl.tempRB4.angularVelocity = 0;
        sausageControl.tempRB5.angularVelocity = 0;

    }
    void IgnoreAllCollisionWithSausage()
    {

        // Walks SausageControl's direct children and ignores collisions between this holder and
        // each child whose name contains "part".
        for (int i = 0; i < sausageControl.transform.childCount; i++)
        {
            if (sausageControl.transform.GetChild(i).name.Contains("part"))
            {
                Physics2D.IgnoreCollision(thiscollider, sausageControl.transform.GetChild(i).GetComponent<Collider2D>());
            }
        }
    }
}
