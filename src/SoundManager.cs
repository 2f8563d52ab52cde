/*
 * Shows the matching sound icon and plays or stops the main camera's AudioSource. The static
 * soundon flag keeps the choice across scene loads for the session, but it is not saved.
 */
using UnityEngine;
public class SoundManager : MonoBehaviour
{
    public GameObject soundgameobjecton;  //声明两个物体，一个是关闭声音，一个是打开声音状态图片
    public GameObject soundgameobjectoff;

    public static bool soundon = true;    //默认情况下处于声音开启状态

    // Use this for initialization
    void Start()
    {
        //播放前判断是否是开启声音，如果为真就播放声音。
        if (soundon)
        {
            soundgameobjectoff.SetActive(false);
            soundgameobjecton.SetActive(true);
            Camera.main.GetComponent<AudioSource>().Play();

        }
        else     
        {
            soundgameobjectoff.SetActive(true);
            soundgameobjecton.SetActive(false);
            Camera.main.GetComponent<AudioSource>().Stop();
        }

    }
    /// <summary>
    /// Clicking the on icon turns sound off and shows the off icon, and OnSoundOffBtnClick does the
    /// reverse. The main camera must carry an AudioSource.
    /// </summary>
    public void OnSoundOnBtnClick()
    {
        soundgameobjecton.SetActive(false);
        soundgameobjectoff.SetActive(true);
        soundon = false;
        Camera.main.GetComponent<AudioSource>().Stop();

    }
    public void OnSoundOffBtnClick()
    {
        soundgameobjecton.SetActive(true);
        soundgameobjectoff.SetActive(false);
        soundon = true;
        Camera.main.GetComponent<AudioSource>().Play();
    }
}
