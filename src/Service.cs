using UnityEngine;

/// <summary>
/// The game's bridge to the Android activity, on the object named "Service" in every scene.
/// </summary>
public class Service : MonoBehaviour
{
    public static Service Instance;
    // The shop item that a rewarded video is for.
    public static int order_num3;
    // Coins given for a watched reward video.
    public int videoRewardCoins = 100;
    int videoType;

    /// <summary>
    /// The level scene to return to from the menu: the "lastlevel" saved by LevelComplete, 0 when
    /// none, wrapped into 0 to 35.
    /// </summary>
    public static string scene01
    {
        get { return (PlayerPrefs.GetInt("lastlevel", 0) % 36).ToString(); }
    }

    void Awake()
    {
        Instance = this;
    }

    public void SharkPhone()
    {
        Handheld.Vibrate();
    }

    // Tells the activity that play starts from the menu.
    public void CallUIType()
    {
        CallActivity("UIType");
    }

    // Type 0 rewards coins, type 1 unlocks the shop item order_num3.
    public void CallVideo(int type)
    {
        videoType = type;
        CallActivity("showVideo");
    }

    public void CallShowToast(string text)
    {
        CallActivity("showToast", text);
    }

    /// <summary>
    /// Called by name on "Service" by the activity once a video was watched.
    /// </summary>
    public void OnVideoWatched(string result)
    {
        if (videoType == 0)
        {
            GlobalValue.Coin += videoRewardCoins;
        }
        else
        {
            ShopManager.instance.ShopItemVideo(order_num3);
        }
    }

    void CallActivity(string method, params object[] args)
    {
        using AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        using AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        jo.Call(method, args);
    }
}
