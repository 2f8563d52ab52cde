// The start: plays the host's part that Unity would play. It builds each scene's objects when the
// scene loads, steps frames and feeds touches, contacts and button presses; the game's own classes
// do the rest.
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

SceneManager.sceneLoaded += Scenes.Build;
Scenes.Load("0");
SausageControl sausage = Object.FindObjectOfType<SausageControl>();

// Level 0: part-1 touches the holder and sticks.
Engine.Contact(sausage.tempRB1.GetComponent<Collider2D>(), GameObject.Find("Holder").GetComponent<Collider2D>());
Debug.Log("Host: part-1 touches the holder; attached " + sausage.attachedGO.name + ", movable end " + sausage.movableGO.name);

// Press on part-5, drag up and right, release.
Vector3 press = Scenes.ToScreen(sausage.tempRB5.transform.position);
Input.MoveMouse(press.x, press.y);
Input.PressMouse();
Engine.Frame();
Debug.Log("Host: pressed; time scale " + Time.timeScale + ", arrow shown " + sausage.anchorGO.GetComponent<SpriteRenderer>().enabled);
Input.MoveMouse(press.x + 200, press.y + 100);
Engine.Frame();
Debug.Log("Host: dragged; arrow up " + sausage.anchorGO.transform.up + ", scale " + sausage.anchorGO.transform.localScale);
Input.ReleaseMouse();
Engine.Frame();
Debug.Log("Host: released with launch speed " + sausage.speed + "; part-5 velocity " + sausage.tempRB5.velocity + " (cut to " + Mathf.Sqrt(sausage.sqrmaxSpeed) + "), attached " + sausage.isBodyAttached + ", time scale " + Time.timeScale);

// The host moves the sausage on toward the finish.
for (int step = 1; step <= 4; step++)
{
    sausage.transform.position += new Vector3(6, 0, 0);
    Engine.Frame();
    Debug.Log("Host: part-3 at x " + sausage.tempRB3.transform.position.x + "; bar " + Object.FindObjectOfType<InGame>().fillImg.fillAmount + ", camera x " + Camera.main.transform.position.x);
}
Scenes.Finish();
Debug.Log("Host: level-complete menu shown " + (Object.FindObjectOfType<LevelComplete>() != null) + ", slow motion " + Object.FindObjectOfType<XCameraFollow>().isTimeSlowingDown + ", time scale " + Time.timeScale);
Scenes.Press(GameObject.Find("CNext"));
Engine.Frame();
Debug.Log("Host: Next pressed; scene " + SceneManager.GetActiveScene().name + ", level " + PlayerPrefs.GetInt("level") + ", label " + Object.FindObjectOfType<InGame>().currentLvl.text);

// Level 1: Home goes to the menu.
Scenes.Finish();
Scenes.Press(GameObject.Find("CHome"));
Engine.Frame();
Debug.Log("Host: Home pressed; scene " + SceneManager.GetActiveScene().name);

// The menu: the shop, a skin bought with a video, selected, worn; the sound off; back to the game.
ShopManager shop = ShopManager.instance;
Scenes.Press(GameObject.Find("ShopButton"));
Scenes.Press(shop.playGroup[3].Find("Buy").gameObject);
Debug.Log("Host: the video is watched");
GameObject.Find("Service").SendMessage("OnVideoWatched", "1");
Debug.Log("Host: item 3 shows Select " + shop.playGroup[3].Find("Select").gameObject.activeSelf + ", bought " + PlayerPrefs.GetInt("BuyItem3"));
Scenes.Press(shop.playGroup[3].Find("Select").gameObject);
Scenes.Press(GameObject.Find("BackButton"));
Debug.Log("Host: skin " + PlayerPrefs.GetInt("PlaySelected") + " chosen; the player wears " + GameObject.Find("Body").GetComponent<SpriteRenderer>().sprite.name);
Scenes.Press(GameObject.Find("SoundOn"));
Debug.Log("Host: sound off; music playing " + Camera.main.GetComponent<AudioSource>().isPlaying);
Scenes.Press(GameObject.Find("PlayButton"));
Engine.Frame();
Debug.Log("Host: back to the game; scene " + SceneManager.GetActiveScene().name);

// Builds each scene's objects as the scene files would, with the real classes.
public static class Scenes
{
    public static void Build(Scene scene, LoadSceneMode mode)
    {
        Debug.Log("Host: scene " + scene.name + " loaded");
        if (scene.name == "MenuScene") BuildMenu();
        else BuildLevel();
    }

    // Loads a scene and runs its first frame.
    public static void Load(string name)
    {
        SceneManager.LoadScene(name);
        Engine.Frame();
        Engine.Frame();
    }

    public static void Press(GameObject button)
    {
        button.GetComponent<Button>().onClick.Invoke();
        Engine.Frame();
    }

    // The host places part-3 in the finish, and the menu wakes on the next frame.
    public static void Finish()
    {
        SausageControl sausage = Object.FindObjectOfType<SausageControl>();
        sausage.transform.position = GameObject.Find("Finish").transform.position;
        Engine.Contact(sausage.tempRB3.GetComponent<Collider2D>(), GameObject.Find("Finish").GetComponent<Collider2D>());
        Engine.Frame();
    }

    public static Vector3 ToScreen(Vector3 world)
    {
        Camera cam = Camera.main;
        float pixels = Screen.height / (2 * cam.orthographicSize);
        return new Vector3(Screen.width / 2f + (world.x - cam.transform.position.x) * pixels, Screen.height / 2f + (world.y - cam.transform.position.y) * pixels, 0);
    }

    public static GameObject Make(string name, Transform parent = null, float x = 0, float y = 0)
    {
        GameObject g = new GameObject(name);
        g.transform.position = new Vector3(x, y, 0);
        g.transform.parent = parent;
        return g;
    }

    static GameObject Button(string name, Transform parent, UnityAction onClick)
    {
        GameObject g = Make(name, parent);
        g.AddComponent<Button>().onClick.AddListener(onClick);
        return g;
    }

    static void Common()
    {
        GameObject cam = Make("Main Camera");
        cam.tag = "MainCamera";
        cam.transform.position = new Vector3(0, 0, -10);
        cam.AddComponent<Camera>();
        cam.AddComponent<AudioSource>();
        if (SceneManager.GetActiveScene().name != "MenuScene") cam.AddComponent<XCameraFollow>();
        Make("Sound Manger").AddComponent<XAudioManager>();
        Make("Service").AddComponent<Service>();
    }

    static void BuildLevel()
    {
        Common();
        GameObject sausage = Make("Sausage", null, -2, 0);
        for (int i = 1; i <= 5; i++)
        {
            GameObject part = Make("part-" + i, sausage.transform, i - 3, 0);
            part.AddComponent<Rigidbody2D>();
            part.AddComponent<Collider2D>();
            part.AddComponent<SpriteRenderer>();
        }
        sausage.AddComponent<SausageControl>();
        GameObject arrow = Make("Arrow", null, 2, 0);
        arrow.AddComponent<SpriteRenderer>().enabled = false;
        arrow.AddComponent<SausageDirect>();
        GameObject holder = Make("Holder", null, -3, 0);
        holder.AddComponent<Collider2D>();
        holder.AddComponent<FixedJoint2D>();
        holder.AddComponent<Holder>();
        Make("Boundary", null, 0, -12).AddComponent<Collider2D>().gameObject.AddComponent<Boundaries>();

        GameObject finish = Make("Finish", null, 30, 0);
        finish.tag = "Finish";
        finish.AddComponent<Collider2D>().isTrigger = true;
        finish.AddComponent<FinishLine>().particleEffect = Make("Confetti");

        GameObject canvas = Make("Canvas");
        GameObject complete = Make("LevelComplete", canvas.transform);
        canvas.AddComponent<UICanvas>().levelComplete = complete;
        complete.AddComponent<LevelComplete>().bg = Make("Bg", complete.transform).AddComponent<Image>();
        foreach (string button in new[] { "CHome", "CRetry", "CNext", "VideoReward" }) Make(button, complete.transform).AddComponent<Button>();
        complete.SetActive(false);
        InGame hud = Make("HUD", canvas.transform).AddComponent<InGame>();
        hud.fillImg = Make("Fill", hud.transform).AddComponent<Image>();
        hud.currentLvl = Make("CurrentLevel", hud.transform).AddComponent<Text>();
        hud.nextLvl = Make("NextLevel", hud.transform).AddComponent<Text>();
    }

    static void BuildMenu()
    {
        Common();
        GameObject manager = Make("GameManager");
        GGameManager game = manager.AddComponent<GGameManager>();
        game.service = Object.FindObjectOfType<Service>();
        game.otherPanel = Make("OtherPanel");
        game.hand = Make("Hand");
        game.player = Make("Player");
        foreach (string part in new[] { "Body", "Head" }) Make(part, game.player.transform).AddComponent<SpriteRenderer>();
        game.spriteGroup = new Sprite[12];
        for (int i = 0; i < 12; i++) game.spriteGroup[i] = new Sprite { name = "skin-" + i };
        Button("ShopButton", game.otherPanel.transform, game.ShopBtnClick);
        Button("PlayButton", game.otherPanel.transform, game.BackMain);
        game.shopPanel = Make("ShopPanel");
        Button("BackButton", game.shopPanel.transform, game.Back);

        ShopManager shop = Make("ShopManager").AddComponent<ShopManager>();
        shop.service = game.service;
        shop.coinText = Make("Coins", game.shopPanel.transform).AddComponent<Text>();
        shop.videoReward = Button("ShopVideo", game.shopPanel.transform, shop.VideoReward);
        shop.playGroup = new Transform[12];
        for (int i = 0; i < 12; i++)
        {
            int item = i;
            Transform slot = shop.playGroup[i] = Make("Item" + i, game.shopPanel.transform).transform;
            Button("Buy", slot, () => shop.ShopItemBuy(item));
            Button("Select", slot, () => shop.ShopItemSelect(item)).SetActive(false);
            Make("Selected", slot).SetActive(false);
            Make("Spendcoin", slot).AddComponent<Text>().text = (100 * (i + 1)).ToString();
        }
        game.shopPanel.SetActive(false);

        SoundManager sound = Make("SoundManager").AddComponent<SoundManager>();
        sound.soundgameobjecton = Button("SoundOn", null, sound.OnSoundOnBtnClick);
        sound.soundgameobjectoff = Button("SoundOff", null, sound.OnSoundOffBtnClick);
    }
}
