/*
 * Latches like Holder, but with no velocity reset and no body-type change. The touching part is
 * joined to this object's FixedJoint2D, so a moving object carries the sausage along, and
 * SausageControl records the part, the end to fling and this holder.
 */
using UnityEngine;

public class MovableObj : MonoBehaviour
{
	SausageControl sausageControl;
	public Collider2D thiscollider;
	public FixedJoint2D fixedJoint2D;
	public Rigidbody2D rb2D;

	// Use this for initialization
	void Start()
	{
		sausageControl=FindObjectOfType<SausageControl>();
		thiscollider=GetComponent<Collider2D>();
		fixedJoint2D=GetComponent<FixedJoint2D>();
		rb2D=GetComponent<Rigidbody2D>();
	}

	void OnCollisionEnter2D(Collision2D collision)
	{
		if(collision.gameObject.name.Contains("part"))
		{
			if(!sausageControl.isBodyAttached)
			Collision(collision);
		}
	}

	void Collision(Collision2D col)
	{
		fixedJoint2D.connectedBody=col.gameObject.GetComponent<Rigidbody2D>();
		sausageControl.attachedGO=col.gameObject;
		// If part-1 is held, part-5 is flung, and if part-5 is held, part-1 is flung. Any other
		// part flings part-5.
		if(col.gameObject.name=="part-1")
		{
			sausageControl.movableGO=sausageControl.tempRB5.gameObject;
		}
		else if(col.gameObject.name=="part-5")
		{
			sausageControl.movableGO=sausageControl.tempRB1.gameObject;
		}
		else
		{
			sausageControl.movableGO=sausageControl.tempRB5.gameObject;
		}
		sausageControl.holderGO=gameObject;
		Physics2D.IgnoreCollision(thiscollider,col.gameObject.GetComponent<Collider2D>());
		sausageControl.isBodyAttached=true;
	}

}
