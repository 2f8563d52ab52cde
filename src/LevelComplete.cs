/*
 * Drives the level-complete panel. It wires its four buttons by GameObject name in Awake and marks
 * the level complete in Start, so Boundaries stops reloading the scene. Each frame it fades the
 * background image out. The next-level button advances both the saved level counter and the
 * numbered scene, wrapping after scene 35.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class LevelComplete : MonoBehaviour
{
    SausageControl sausageControl;
    InGame inGameScript;
    public Image bg;
    float alpha;
    private GameObject cHome;
    private GameObject cRetry;
    private GameObject cNext;
    private GameObject videoReward;
    private static int level;
    void Awake()
    {
        // GameObject.Find returns only active objects, so these buttons must be active when Awake
        // runs. That includes VideoReward, which Start may then hide.
        cHome = GameObject.Find("CHome");
        cRetry = GameObject.Find("CRetry");
        cNext = GameObject.Find("CNext");
        videoReward = GameObject.Find("VideoReward");
        cHome.GetComponent<Button>().onClick.AddListener(OnBackBtnClick);
        cRetry.GetComponent<Button>().onClick.AddListener(OnRetryBtnClick);
        cNext.GetComponent<Button>().onClick.AddListener(LoadingNextLevel);
        videoReward.GetComponent<Button>().onClick.AddListener(OnVideoRewardClick);
    }

    // Use this for initialization
    void Start()
    {
        if (GlobalValue.VideoAppear == 1)
        {
            videoReward.SetActive(true);
        }
        else
        {
            videoReward.SetActive(false);
        }
        level = PlayerPrefs.GetInt("level",0);
        sausageControl = FindObjectOfType<SausageControl>();
        inGameScript = FindObjectOfType<InGame>();
        sausageControl.levelCompleted = true;

    }

    // Update is called once per frame
    void Update()
    {
        alpha = bg.color.a;
        if (alpha > 0.01)
        {
            // At 1.25 per second, an alpha of 1 reaches 0.01 in about 0.8 s of scaled time.
            alpha -= 1.25f * Time.deltaTime;
        }
        bg.color = new Color(bg.color.r, bg.color.g, bg.color.b, alpha);
    }

    void LoadingNextLevel()
    {
        level++;
        PlayerPrefs.SetInt("level", level);  //游戏场景加载后的关卡
        // Scene names must parse as integers. From scene "35", the next load is "0".
        SceneManager.LoadScene(((int.Parse(SceneManager.GetActiveScene().name) + 1) % 36).ToString());
        // LoadScene completes after this frame, so the active scene is still the current one here.
        // From scene "35", this saves 36, without the wrap.
        PlayerPrefs.SetInt("lastlevel", int.Parse(SceneManager.GetActiveScene().name) + 1);  //游戏场景加载后的关卡+1 是在退出时记录数值使用
    }

    public void OnBackBtnClick()
    {
        SceneManager.LoadScene("MenuScene");
        Destroy(XAudioManager.Instance.gameObject);
    }

    public void OnRetryBtnClick()
    {
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
    }

    public void OnVideoRewardClick()
    {
        Service.Instance.CallVideo(0);
    }
}
