using UnityEngine;

public static class GlobalValue
{
    // 1 shows the rewarded-video buttons; 0 hides them and the shop falls back to its toast.
    public static int VideoAppear = 1;

    // The player's coins, kept in PlayerPrefs.
    public static int Coin
    {
        get { return PlayerPrefs.GetInt("Coin", 0); }
        set { PlayerPrefs.SetInt("Coin", value); }
    }
}
