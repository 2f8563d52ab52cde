using UnityEngine;

public class XAudioManager : MonoBehaviour
{
    public static XAudioManager Instance;

    void Awake()
    {
        // The first copy lives on across scene loads; a later scene's own copy removes itself.
        if (Instance != null)
        {
            Destroy(gameObject);
            return;
        }
        Instance = this;
        DontDestroyOnLoad(gameObject);
    }
}
