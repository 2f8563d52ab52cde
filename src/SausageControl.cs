/*
 * Holds the central state for the five-part sausage. Other scripts write the held part, the end to
 * fling and the holder here, and they read the isBodyAttached flag. Start looks up the parts and
 * the aiming arrow, each LateUpdate caps the speed and spin of every child, and ApplyForce
 * releases the hold and flings the chosen part.
 */
using UnityEngine;

public class SausageControl : MonoBehaviour
{
	public Rigidbody2D tempRB1,tempRB2,tempRB3,tempRB4,tempRB5;

	[HideInInspector]
	public GameObject attachedGO, movableGO, anchorGO, holderGO;
	[HideInInspector]
	public float speed, sqrmaxSpeed, maxAngularSpeed;
	[HideInInspector]
	public bool isBodyAttached, gameStarted, levelCompleted;
	Transform sausageAnchor;

	// Use this for initialization
	void Start()
	{
		GettingRef();
	}

	void GettingRef()
	{
		tempRB1=transform.Find("part-1").GetComponent<Rigidbody2D>();
		tempRB2=transform.Find("part-2").GetComponent<Rigidbody2D>();
		tempRB3=transform.Find("part-3").GetComponent<Rigidbody2D>();
		tempRB4=transform.Find("part-4").GetComponent<Rigidbody2D>();
		tempRB5=transform.Find("part-5").GetComponent<Rigidbody2D>();

		sausageAnchor=FindObjectOfType<SausageDirect>().transform;
		anchorGO=FindObjectOfType<SausageDirect>().gameObject;
		// Parenting the arrow to part-5 makes it follow the sausage as it moves.
		anchorGO.transform.parent=tempRB5.transform;

		// The launch speed of a fling.
		speed=20;
		sqrmaxSpeed=90;
		maxAngularSpeed=300;
	}

	// Update is called once per frame
	void Update()
	{
		if(Input.GetKeyDown(KeyCode.P))
		{
			Debug.Break();
		}
	}

	void LateUpdate()
	{
		// Every direct child must have a Rigidbody2D, or GetComponent returns null and the
		// property access throws.
		for(var i=0;i<transform.childCount;i++)
		{
			if(transform.GetChild(i).GetComponent<Rigidbody2D>().velocity.sqrMagnitude>sqrmaxSpeed)
			{
				// Clamped to the square root of sqrmaxSpeed, so any speed above about 9.5 is cut to it.
				transform.GetChild(i).GetComponent<Rigidbody2D>().velocity=Vector2.ClampMagnitude(transform.GetChild(i).GetComponent<Rigidbody2D>().velocity,Mathf.Sqrt(sqrmaxSpeed));
			}
			if(transform.GetChild(i).GetComponent<Rigidbody2D>().angularVelocity>maxAngularSpeed)
			{
				// Spin is held to 300 degrees per second in either direction.
				transform.GetChild(i).GetComponent<Rigidbody2D>().angularVelocity=maxAngularSpeed;
			}
			else if(transform.GetChild(i).GetComponent<Rigidbody2D>().angularVelocity<-maxAngularSpeed)
			{
				transform.GetChild(i).GetComponent<Rigidbody2D>().angularVelocity=-maxAngularSpeed;
			}
		}
	}

	public void ApplyForce(FixedJoint2D fixedJoint2d,Rigidbody2D ToApplyForce)
	{
		isBodyAttached=false;
		fixedJoint2d.connectedBody=null;
		// Applies an impulse of 20 along the arrow's up direction, so the fling goes where the
		// arrow points.
		ToApplyForce.AddForce(sausageAnchor.up*speed,ForceMode2D.Impulse);
		// Undoes the Static or Kinematic body type that Attachable or Holder may have set.
		attachedGO.GetComponent<Rigidbody2D>().bodyType=RigidbodyType2D.Dynamic;
		// The 0.02 s delay lets the part move clear of the holder before their collision is
		// re-enabled. Otherwise, with isBodyAttached now false, the holder's collision handler
		// could latch it again at once.
		Invoke("RestoreCollisionWithHolder",0.02f);
	}

	void RestoreCollisionWithHolder()
	{
		Physics2D.IgnoreCollision(holderGO.GetComponent<Collider2D>(),attachedGO.GetComponent<Collider2D>(),false);
	}
}
