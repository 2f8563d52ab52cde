/*
 * Turns a mouse drag into an aim while the sausage is held. Pressing slows time to 0.15 and
 * records the start point. Holding points and stretches this arrow toward the pointer. Releasing
 * calls SausageControl.ApplyForce and restores normal time.
 */
using UnityEngine;

public class SausageDirect : MonoBehaviour
{
	public SpriteRenderer sprRen;
	float dist,rotationX,scaleY;
	Vector3 touchpos,offset,desiredpos;
	SausageControl sausageControl;
	[Range(0f, 1f)]
	public float timeScale;

	void Start()
	{
		sprRen=GetComponent<SpriteRenderer>();
		sausageControl=FindObjectOfType<SausageControl>();
	}

	// Update is called once per frame
	void Update()
	{
		if(Input.GetMouseButtonDown(0)&&sausageControl.isBodyAttached)
		{
			Time.timeScale =0.15f;
			timeScale = Time.timeScale;
			sausageControl.gameStarted=true;
			sprRen.enabled=true;

			// The z of 10 is the distance from the camera used for the screen-to-world conversion.
			touchpos=new Vector3(Input.mousePosition.x,Input.mousePosition.y,10);
			touchpos=Camera.main.ScreenToWorldPoint(touchpos);
		}

		if(Input.GetMouseButton(0)&&sausageControl.isBodyAttached)
		{
			Vector3 desiredpos=new Vector3(Input.mousePosition.x,Input.mousePosition.y,10);
			desiredpos=Camera.main.ScreenToWorldPoint(desiredpos);

			gameObject.GetComponentInChildren<SpriteRenderer>().enabled=true;

			transform.LookAt(desiredpos);
			transform.rotation*=Quaternion.Euler(new Vector3(0f,-90f,-90f));

			// The drag distance times 0.2 is capped at 0.6, so the arrow's y scale runs from 0 to
			// 3. For example, a 2-unit drag gives 0.4 and a scale of 2.
			dist=Vector3.Distance(touchpos,desiredpos)*0.2f;

			if(dist<0)
			{
				dist=0;
			}
			if(dist>0.6f)
			{
				dist=0.6f;
			}
			rotationX=Input.GetAxis("Mouse X");

			transform.localScale=new Vector3(3f,dist*5f,1f);
		}

		if(Input.GetMouseButtonUp(0)&&sausageControl.isBodyAttached)
		{
			sprRen.enabled=false;
			sausageControl.ApplyForce(sausageControl.holderGO.GetComponent<FixedJoint2D>(),sausageControl.movableGO.GetComponent<Rigidbody2D>());
			Time.timeScale=1;
			timeScale=Time.timeScale;
		}
	}
}
