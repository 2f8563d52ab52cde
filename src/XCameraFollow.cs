using UnityEngine;

public class XCameraFollow : MonoBehaviour
{
    // Set by FinishLine when the level is won.
    public bool isTimeSlowingDown;
    public float slowMotionTimeScale = 0.3f;
    SausageControl sausageControl;

    void Start()
    {
        // A level never begins in slow motion.
        Time.timeScale = 1;
        sausageControl = FindObjectOfType<SausageControl>();
    }

    void LateUpdate()
    {
        // Once slow motion starts the camera stays where it is and time runs slow until the next scene.
        if (isTimeSlowingDown)
        {
            Time.timeScale = slowMotionTimeScale;
            return;
        }
        // Keeps the camera's x on the middle part; y and z stay.
        transform.position = new Vector3(sausageControl.tempRB3.transform.position.x, transform.position.y, transform.position.z);
    }
}
