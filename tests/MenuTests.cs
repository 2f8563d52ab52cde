/*
 * Covers the menu scene: the shop that buys and selects skins with coins or a rewarded video, the
 * play button and the sound switch. ShopManager.instance exposes playGroup, one transform per item
 * with Buy, Select and Selected children, and the helper reads which child is active. Saved
 * PlayerPrefs decide that state when the menu is loaded again.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class MenuTests : GameTest
{
    static ShopManager LoadMenu()
    {
        Scenes.Load("MenuScene");
        return ShopManager.instance;
    }

    /// <summary>
    /// Finds the named state child under the item's transform and reports whether it is active.
    /// </summary>
    static bool Shows(ShopManager shop, int item, string state) => shop.playGroup[item].Find(state).gameObject.activeSelf;

    [Fact]
    public void ShopSellsSelectsAndPaintsTheSkin()
    {
        GlobalValue.Coin = 500;
        ShopManager shop = LoadMenu();
        Scenes.Press(Find("ShopButton"));
        // Opening the shop shows the panel, hides Player and shows the coin count.
        Assert.True(Find("ShopPanel"));
        Assert.False(Find("Player"));
        Assert.Equal("500", shop.coinText.text);

        // Item 2 costs 300: 500 coins drop to 200, and BuyItem2 is saved as 1.
        Scenes.Press(shop.playGroup[2].Find("Buy").gameObject);
        Assert.Equal(200, GlobalValue.Coin);
        Assert.Equal("200", shop.coinText.text);
        Assert.Equal(1, PlayerPrefs.GetInt("BuyItem2"));
        // Selecting item 2 marks it Selected, returns item 0 to Select and saves 2 as
        // PlaySelected.
        Scenes.Press(shop.playGroup[2].Find("Select").gameObject);
        Assert.True(Shows(shop, 2, "Selected"));
        Assert.True(Shows(shop, 0, "Select"));
        Assert.Equal(2, PlayerPrefs.GetInt("PlaySelected"));

        Scenes.Press(Find("BackButton"));
        Assert.False(Find("ShopPanel"));
        // After the shop closes, the chosen skin is shown on the head sprite.
        Assert.Equal("skin-2", Find("Head").GetComponent<SpriteRenderer>().sprite.name);
        Scenes.Press(Find("ShopButton"));
        // The shop video adds 100 coins, taking 200 to 300.
        Scenes.Press(Find("ShopVideo"));
        Find("Service").SendMessage("OnVideoWatched", "1");
        Assert.Equal(300, GlobalValue.Coin);
    }

    [Fact]
    public void ShortOfCoinsTheShopOffersAVideoOrAToastAndRemembersItsState()
    {
        ShopManager shop = LoadMenu();
        Scenes.Press(Find("ShopButton"));
        // With no coins, buying item 5 records 5 in Service.order_num3 and asks for a video; the
        // watched video unlocks item 5 without changing coins.
        Scenes.Press(shop.playGroup[5].Find("Buy").gameObject);
        Assert.Equal(5, Service.order_num3);
        Assert.Contains("showVideo", Log);
        Assert.False(Shows(shop, 5, "Select"));
        Find("Service").SendMessage("OnVideoWatched", "1");
        Assert.True(Shows(shop, 5, "Select"));
        Assert.Equal(0, GlobalValue.Coin);

        // With videos turned off, the same shortfall only logs a toast, and item 6 stays unbought.
        GlobalValue.VideoAppear = 0;
        Scenes.Press(shop.playGroup[6].Find("Buy").gameObject);
        Assert.Contains("showToast(金币不足)", Log);
        Assert.Equal(0, PlayerPrefs.GetInt("BuyItem6"));

        // Reloading the menu rebuilds the shop from prefs: item 5 selected, item 0 selectable,
        // item 6 still for sale, no shop video and the body sprite using skin 5.
        PlayerPrefs.SetInt("PlaySelected", 5);
        shop = LoadMenu();
        Assert.True(Shows(shop, 5, "Selected"));
        Assert.True(Shows(shop, 0, "Select"));
        Assert.True(Shows(shop, 6, "Buy"));
        Assert.False(Find("ShopVideo"));
        Assert.Equal("skin-5", Find("Body").GetComponent<SpriteRenderer>().sprite.name);
    }

    [Fact]
    public void BackMainReturnsToTheLastLevel()
    {
        LoadMenu();
        XAudioManager sound = XAudioManager.Instance;
        // Play logs a UIType line, loads scene 0 and destroys the menu's sound object.
        Scenes.Press(Find("PlayButton"));
        Assert.Contains("UIType", Log);
        Assert.Equal("0", SceneManager.GetActiveScene().name);
        Assert.True(sound == null);

        // Service.scene01 follows lastlevel: 7 gives "7", while 36, past level 35, gives "0".
        PlayerPrefs.SetInt("lastlevel", 7);
        Assert.Equal("7", Service.scene01);
        PlayerPrefs.SetInt("lastlevel", 36);
        Assert.Equal("0", Service.scene01);
    }

    [Fact]
    public void SoundSwitchLastsAcrossScenes()
    {
        LoadMenu();
        AudioSource music = Camera.main.GetComponent<AudioSource>();
        Assert.True(music.isPlaying);
        Assert.False(Find("SoundOff"));
        // Pressing SoundOn stops the music. The off state survives a menu reload, where only
        // SoundOff shows, and pressing it restarts the music and sets soundon.
        Scenes.Press(Find("SoundOn"));
        Assert.False(music.isPlaying);

        LoadMenu();
        music = Camera.main.GetComponent<AudioSource>();
        Assert.False(music.isPlaying);
        Assert.False(Find("SoundOn"));
        Scenes.Press(Find("SoundOff"));
        Assert.True(music.isPlaying);
        Assert.True(SoundManager.soundon);
    }
}
