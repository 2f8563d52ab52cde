/*
 * Redraws a LineRenderer through the rope's collider transforms each frame and controls the rope's
 * physics. StartRope schedules RopeParent to be released after a random delay, and the freeze
 * methods lock or unlock every Rigidbody2D under this object.
 */
using UnityEngine;

public class RopeController : MonoBehaviour
{

	public Transform[] RopeColliders;
	public LineRenderer line;
	public Rigidbody2D RopeParent;
	public Vector2 dropeRopeTimeMin=new Vector2(1f,2f);
	public bool isRopeInBowl;

	public void ResetPlayer()
	{
		UnFreezeRope();
		StartRope();
	}

	public void StartRope()
	{
		// The delay is a random float between dropeRopeTimeMin.x and dropeRopeTimeMin.y, which is
		// 1 to 2 seconds by default.
		Invoke("DropRope",Random.Range(dropeRopeTimeMin.x,dropeRopeTimeMin.y));
	}

	// Update is called once per frame
	void Update()
	{
		line.positionCount=RopeColliders.Length;
		int i=0;
		foreach(Transform t in RopeColliders)
		{
			line.SetPosition(i,RopeColliders[i].position);
			i++;
		}
	}

	void DropRope()
	{
		RopeParent.constraints=RigidbodyConstraints2D.None;
	}

	public void FreezeRope()
	{
		foreach(Rigidbody2D rb in transform.GetComponentsInChildren<Rigidbody2D>())
		{
			rb.constraints=RigidbodyConstraints2D.FreezeAll;
		}
	}

	public void UnFreezeRope()
	{
		foreach(Rigidbody2D rb in transform.GetComponentsInChildren<Rigidbody2D>())
		{
			rb.constraints=RigidbodyConstraints2D.None;
		}
	}
}
