using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The engine state is static, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts a fresh player with the example's scenes and reads what was logged.
public abstract class GameTest
{
    readonly StringWriter log = new StringWriter();

    static GameTest()
    {
        SceneManager.sceneLoaded += Scenes.Build;
    }

    protected GameTest()
    {
        Engine.Reset();
        PlayerPrefs.DeleteAll();
        GlobalValue.VideoAppear = 1;
        SoundManager.soundon = true;
        System.Console.SetOut(TextWriter.Synchronized(log));
    }

    protected string Log => log.ToString();

    protected static SausageControl LoadLevel(string name = "0")
    {
        Scenes.Load(name);
        return Object.FindObjectOfType<SausageControl>();
    }

    protected static void Touch(Component part, GameObject other)
    {
        Engine.Contact(part.GetComponent<Collider2D>(), other.GetComponent<Collider2D>());
    }

    protected static GameObject Find(string name) => GameObject.Find(name);
}
