/*
 * Ends a level when any sausage part enters this trigger. It shows the level-complete panel,
 * spawns the confetti effect, nudges the camera toward part-3 and zooms in, plays the finish clip
 * and calls into Service. It then shows an interstitial ad 65% of the time through the Android
 * activity. The panel's active state acts as the guard, so parts that enter later do nothing.
 */
using UnityEngine;

public class FinishLine : MonoBehaviour
{
    UICanvas uiCanvas;
    XCameraFollow camFollow;
    public GameObject particleEffect;
    SausageControl sausageControl;
    Camera cam;
    [SerializeField] AudioClip finishaudioclip;
    void Start()
    {
        finishaudioclip = Resources.Load<AudioClip>("finish");
        uiCanvas = FindObjectOfType<UICanvas>();
        camFollow = FindObjectOfType<XCameraFollow>();
        sausageControl = FindObjectOfType<SausageControl>();
        cam = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<Camera>();
    }

    //triggers when player collides with Finish point
    void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.name.Contains("part") && !uiCanvas.levelComplete.activeInHierarchy)
        {
            //activates Level Complete Menu
            uiCanvas.levelComplete.SetActive(true);

            //Instantiate confetti particle effect, flying object smoke and two camera stuff-.-
            GameObject effect = Instantiate(particleEffect);
            effect.transform.position = new Vector3(transform.position.x-2, transform.position.y-4, transform.position.z);
            effect.transform.eulerAngles = new Vector3(-45f, 90, 0f);
            camFollow.transform.position = Vector3.MoveTowards(camFollow.transform.position,new Vector3(sausageControl.tempRB3.transform.position.x,camFollow.transform.position.y,camFollow.transform.position.z),50.0f*Time.deltaTime)+ new Vector3(0.25f,0,0);
            cam.orthographicSize = Mathf.Lerp(cam.orthographicSize, (cam.orthographicSize - 2.5f), 15f * Time.deltaTime);
            camFollow.isTimeSlowingDown = true;
            AudioSource.PlayClipAtPoint(finishaudioclip, Camera.main.transform.position);
            Service.Instance.SharkPhone();
            // Random.Range with ints excludes the max, so r runs from 1 to 100 and r <= 65 holds
            // for 65 of the 100 values.
            int r = Random.Range(1, 101);
            if (r <=65)
            {
                CallShowAds();
            }
        }
    }

    /// <summary>
    /// Calls show_Inter_Ad on the current Unity Android activity through JNI, and the using
    /// declarations dispose both Java references when the method returns. AndroidJavaClass works
    /// only in an Android player.
    /// </summary>
    public void CallShowAds()
    {
        //打开预插屏广告
        using AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        using AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        jo.Call("show_Inter_Ad");
    }

}
