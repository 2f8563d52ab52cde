/*
 * Drives a loaded level through SausageControl, whose five body parts tempRB1 to tempRB5 attach to
 * holders on contact and are aimed and flung with the mouse. Each test loads a scene, fakes
 * contacts with Touch or input with the Input helpers, and steps frames. It then checks joints,
 * body types, speed caps, scene reloads, the finish menu, the progress bar, the camera and the
 * sound object. GameTest resets the engine and prefs per test, so scene names and PlayerPrefs
 * start from a known state.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class LevelTests : GameTest
{
    [Fact]
    public void PartSticksToTheHolderItTouches()
    {
        SausageControl sausage = LoadLevel();
        GameObject holder = Find("Holder");
        // Another part is given velocity so the check below can show that attaching zeroes it.
        sausage.tempRB2.velocity = new Vector2(3, 0);
        // Touching with part 1 makes part 5, at the far end, the movable one; the holder's
        // FixedJoint2D gets part 1 as its connected body, and collisions between them are ignored.
        Touch(sausage.tempRB1, holder);
        Assert.True(sausage.isBodyAttached);
        Assert.Equal(sausage.tempRB1.gameObject, sausage.attachedGO);
        Assert.Equal(holder, sausage.holderGO);
        Assert.Equal(sausage.tempRB5.gameObject, sausage.movableGO);
        Assert.Equal(sausage.tempRB1, holder.GetComponent<FixedJoint2D>().connectedBody);
        Assert.Equal(0, sausage.tempRB2.velocity.sqrMagnitude);
        Assert.True(Physics2D.GetIgnoreCollision(holder.GetComponent<Collider2D>(), sausage.tempRB1.GetComponent<Collider2D>()));
    }

    [Fact]
    public void EachHolderKindPicksTheFarEndAndSetsItsBodyType()
    {
        SausageControl sausage = LoadLevel();
        // Builds a bare holder named after the component type plus the tag, with a collider and a
        // FixedJoint2D so a touch can attach to it.
        GameObject Holder<T>(string tag = "Untagged") where T : Component, new()
        {
            GameObject g = Scenes.Make(typeof(T).Name + tag);
            g.tag = tag;
            g.AddComponent<Collider2D>();
            g.AddComponent<FixedJoint2D>();
            g.AddComponent<T>();
            return g;
        }
        GameObject[] holders = { Holder<Holder>("StaticHolder"), Holder<Holder>(), Holder<Attachable>(), Holder<MovableObj>() };
        // Expected body type of the attached part per holder: a StaticHolder tag gives Kinematic,
        // a plain Holder Dynamic, Attachable Static and MovableObj Dynamic.
        RigidbodyType2D[] types = { RigidbodyType2D.Kinematic, RigidbodyType2D.Dynamic, RigidbodyType2D.Static, RigidbodyType2D.Dynamic };
        Engine.Frame();
        // Pairs of touching part and expected movable end: part 1 picks part 5, part 5 picks part
        // 1, and the middle part 3 picks part 5.
        var ends = new[] { (sausage.tempRB1, sausage.tempRB5), (sausage.tempRB5, sausage.tempRB1), (sausage.tempRB3, sausage.tempRB5) };
        for (int h = 0; h < holders.Length; h++)
            foreach (var (part, end) in ends)
            {
                // Both resets start every pairing detached and Dynamic; without them the earlier
                // attachment would block the touch, and the body type check would prove nothing.
                sausage.isBodyAttached = false;
                part.bodyType = RigidbodyType2D.Dynamic;
                Touch(part, holders[h]);
                Assert.Equal(end.gameObject, sausage.movableGO);
                Assert.Equal(types[h], part.bodyType);
                // A second touch while attached changes nothing.
                Touch(sausage.tempRB2, holders[h]);
                Assert.Equal(part.gameObject, sausage.attachedGO);
            }
    }

    [Fact]
    public void PressDragAndReleaseFlingsTheMovableEnd()
    {
        SausageControl sausage = LoadLevel();
        SpriteRenderer arrow = sausage.anchorGO.GetComponent<SpriteRenderer>();
        // The press is made at part 5's screen position, the end that becomes movable once part 1
        // attaches.
        Vector3 press = Scenes.ToScreen(sausage.tempRB5.transform.position);
        Input.MoveMouse(press.x, press.y);
        Input.PressMouse();
        Engine.Frame();
        // No press counts while nothing is attached.
        Assert.Equal(1, Time.timeScale);
        Assert.False(arrow.enabled);
        Input.ReleaseMouse();
        Engine.Frame();

        // With the holder tagged Static and part 1 attached, the next press starts aiming: time
        // slows to 0.15 and the arrow shows.
        Find("Holder").tag = "Static";
        Touch(sausage.tempRB1, Find("Holder"));
        // A mass of 4 makes the expected launch speed speed / 4 below, so the fling's velocity
        // falls as mass grows.
        sausage.tempRB5.mass = 4;
        Input.PressMouse();
        Engine.Frame();
        Assert.Equal(0.15f, Time.timeScale);
        Assert.True(arrow.enabled);
        // Dragging 300 pixels up gives an arrow length of 1.5625; a 3000 pixel drag is held at the
        // cap of 3, with the arrow pointing straight up.
        Input.MoveMouse(press.x, press.y + 300);
        Engine.Frame();
        Assert.Equal(1.5625f, arrow.transform.localScale.y, 3);
        Input.MoveMouse(press.x, press.y + 3000);
        Engine.Frame();
        Assert.Equal(3f, arrow.transform.localScale.y, 3);
        Assert.Equal(1f, arrow.transform.up.y, 3);

        // Release detaches part 1, empties the joint, restores a Dynamic body and full time scale,
        // and throws part 5 upward.
        Input.ReleaseMouse();
        Engine.Frame();
        Assert.False(arrow.enabled);
        Assert.False(sausage.isBodyAttached);
        Assert.Null(Find("Holder").GetComponent<FixedJoint2D>().connectedBody);
        Assert.Equal(RigidbodyType2D.Dynamic, sausage.tempRB1.bodyType);
        Assert.Equal(sausage.speed / 4, sausage.tempRB5.velocity.y, 3);
        Assert.Equal(1, Time.timeScale);
        // Holder and part still ignore each other right after release and collide again two frames
        // later.
        Collider2D holder = Find("Holder").GetComponent<Collider2D>(), part = sausage.tempRB1.GetComponent<Collider2D>();
        Assert.True(Physics2D.GetIgnoreCollision(holder, part));
        Engine.Frame();
        Engine.Frame();
        Assert.False(Physics2D.GetIgnoreCollision(holder, part));
    }

    [Fact]
    public void SpeedsAreCappedAndPPauses()
    {
        SausageControl sausage = LoadLevel();
        // Part 2 moves at 50, over the cap, and part 3 at 5, under it; both spins are 500, past
        // the limit in either direction.
        sausage.tempRB2.velocity = new Vector2(30, 40);
        sausage.tempRB3.velocity = new Vector2(3, 4);
        sausage.tempRB2.angularVelocity = 500;
        sausage.tempRB4.angularVelocity = -500;
        // Holding P for the frame logs a Debug.Break line alongside the caps checked below.
        Input.PressKey(KeyCode.P);
        Engine.Frame();
        // The cap keeps direction: 50 is cut to sqrt 90, about 9.49, and x stays 30/50 = 0.6 of
        // the length. Part 3 keeps its squared speed of 25, and spins are clamped to plus or minus
        // 300.
        Assert.Equal(90f, sausage.tempRB2.velocity.sqrMagnitude, 2);
        Assert.Equal(0.6f * Mathf.Sqrt(90), sausage.tempRB2.velocity.x, 3);
        Assert.Equal(25f, sausage.tempRB3.velocity.sqrMagnitude, 3);
        Assert.Equal(300, sausage.tempRB2.angularVelocity);
        Assert.Equal(-300, sausage.tempRB4.angularVelocity);
        Assert.Contains("Debug.Break", Log);
    }

    [Fact]
    public void BoundaryReloadsTheLevelUntilItIsCompleted()
    {
        // Touching the boundary before the level is completed reloads scene 7; the old
        // SausageControl then compares equal to null through Unity's destroyed-object equality.
        SausageControl sausage = LoadLevel("7");
        Touch(sausage.tempRB2, Find("Boundary"));
        Engine.Frame();
        Assert.True(sausage == null);
        Assert.Equal("7", SceneManager.GetActiveScene().name);

        sausage = Object.FindObjectOfType<SausageControl>();
        Engine.Frame();
        // Once levelCompleted is set, the same touch leaves the level and its SausageControl in
        // place.
        sausage.levelCompleted = true;
        Touch(sausage.tempRB2, Find("Boundary"));
        Engine.Frame();
        Assert.True(sausage != null);
    }

    [Fact]
    public void FinishShowsTheMenuOnce()
    {
        SausageControl sausage = LoadLevel();
        Random.InitState(1); // rolls 25: an interstitial is asked for
        Scenes.Finish();
        Assert.True(Object.FindObjectOfType<UICanvas>().levelComplete.activeSelf);
        GameObject confetti = Find("Confetti(Clone)");
        Assert.Equal(28f, confetti.transform.position.x);
        Assert.Equal(-4f, confetti.transform.position.y);
        // Finishing also starts slow motion on the camera follow script and zooms the camera below
        // size 5.
        Assert.True(Object.FindObjectOfType<XCameraFollow>().isTimeSlowingDown);
        float size = Camera.main.orthographicSize;
        Assert.True(size < 5);
        Assert.Contains("plays finish", Log);
        Assert.Contains("vibrates", Log);
        Assert.Contains("show_Inter_Ad", Log);

        // Touching Finish after the level is already finished adds no confetti, no zoom and no
        // second finish sound: "plays finish" splits into two pieces, so it occurs once.
        Touch(sausage.tempRB4, Find("Finish"));
        Engine.Frame();
        Assert.Single(Object.FindObjectsOfType<Transform>(), t => t.name == "Confetti(Clone)");
        Assert.Equal(size, Camera.main.orthographicSize);
        Assert.Equal(2, Log.Split("plays finish").Length);

        LoadLevel();
        Random.InitState(0); // rolls 73: no interstitial
        Scenes.Finish();
        // Three pieces mean two vibrations across both finishes, while show_Inter_Ad keeps its
        // single occurrence from the first.
        Assert.Equal(3, Log.Split("vibrates").Length);
        Assert.Equal(2, Log.Split("show_Inter_Ad").Length);
    }

    [Fact]
    public void LevelCompleteMenuFadesRewardsAndGoesOn()
    {
        LoadLevel();
        Scenes.Finish();
        Engine.Frame();
        Assert.True(Object.FindObjectOfType<SausageControl>().levelCompleted);
        // One frame after finishing, the menu background's alpha is already below 1, so it fades
        // in.
        Assert.True(Object.FindObjectOfType<LevelComplete>().bg.color.a < 1);
        Scenes.Press(Find("VideoReward"));
        Assert.Contains("showVideo", Log);
        // The video service reports a watched video by message; the reward is 100 coins.
        Find("Service").SendMessage("OnVideoWatched", "1");
        Assert.Equal(100, GlobalValue.Coin);

        // Next loads scene 1 and stores 1 as both the current and the last level.
        Scenes.Press(Find("CNext"));
        Engine.Frame();
        Assert.Equal("1", SceneManager.GetActiveScene().name);
        Assert.Equal(1, PlayerPrefs.GetInt("level"));
        Assert.Equal(1, PlayerPrefs.GetInt("lastlevel"));
    }

    [Fact]
    public void LastLevelWrapsAndTheVideoButtonFollowsTheSetting()
    {
        // With VideoAppear 0 the finish menu has no VideoReward button, and Next after level 35
        // goes back to scene 0.
        GlobalValue.VideoAppear = 0;
        LoadLevel("35");
        Scenes.Finish();
        Assert.False(Find("VideoReward"));
        Scenes.Press(Find("CNext"));
        Assert.Equal("0", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void RetryReloadsAndHomeLeavesTheSoundObject()
    {
        SausageControl sausage = LoadLevel("3");
        Scenes.Finish();
        // Retry reloads scene 3, destroying the old SausageControl.
        Scenes.Press(Find("CRetry"));
        Assert.Equal("3", SceneManager.GetActiveScene().name);
        Assert.True(sausage == null);

        Engine.Frame();
        Scenes.Finish();
        // Home loads MenuScene, and the level's sound object is destroyed, unlike on a plain level
        // change.
        XAudioManager sound = XAudioManager.Instance;
        Scenes.Press(Find("CHome"));
        Assert.Equal("MenuScene", SceneManager.GetActiveScene().name);
        Assert.True(sound == null);
    }

    [Fact]
    public void ProgressBarOnlyMovesForwardUpToOne()
    {
        // Level 4 in prefs drives the HUD labels: current 4, next 5.
        PlayerPrefs.SetInt("level", 4);
        SausageControl sausage = LoadLevel();
        InGame hud = Object.FindObjectOfType<InGame>();
        Assert.Equal("4", hud.currentLvl.text);
        Assert.Equal("5", hud.nextLvl.text);
        // Part-3 starts at x 0; the finish stands at 30.
        sausage.transform.position += new Vector3(15, 0, 0);
        Engine.Frame();
        Assert.Equal(0.5f, hud.fillImg.fillAmount, 3);
        sausage.transform.position -= new Vector3(6, 0, 0);
        Engine.Frame();
        Assert.Equal(0.5f, hud.fillImg.fillAmount, 3);
        sausage.transform.position += new Vector3(50, 0, 0);
        Engine.Frame();
        Assert.Equal(1f, hud.fillImg.fillAmount);
    }

    [Fact]
    public void CameraFollowsPart3UntilSlowMotion()
    {
        // Loading a level resets the time scale to 1, as does loading level 1 after slow motion.
        Time.timeScale = 0.5f;
        SausageControl sausage = LoadLevel();
        Assert.Equal(1, Time.timeScale);
        Transform cam = Camera.main.transform;
        // The camera follows only x: the 2-unit rise leaves y at 0, and z stays -10.
        sausage.transform.position += new Vector3(5, 2, 0);
        Engine.Frame();
        Assert.Equal(new[] { 5f, 0, -10 }, new[] { cam.position.x, cam.position.y, cam.position.z });
        // During slow motion the camera stops following, and the time scale drops below 1.
        Object.FindObjectOfType<XCameraFollow>().isTimeSlowingDown = true;
        sausage.transform.position += new Vector3(4, 0, 0);
        Engine.Frame();
        Assert.Equal(5f, cam.position.x);
        Assert.True(Time.timeScale < 1);
        LoadLevel("1");
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void OneSoundObjectLivesAcrossLevels()
    {
        LoadLevel();
        // Loading another level keeps the same XAudioManager instance alive and leaves exactly
        // one.
        XAudioManager first = XAudioManager.Instance;
        LoadLevel("1");
        Assert.True(first != null);
        Assert.Same(first, XAudioManager.Instance);
        Assert.Single(Object.FindObjectsOfType<XAudioManager>());
    }
}
