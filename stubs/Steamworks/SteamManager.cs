// Stand-in for Steamworks.NET's SteamManager: whether the Steam client is running, who the player is, and the object whose Update runs Steam's callbacks.
using Steamworks;
using UnityEngine;

public class SteamManager : MonoBehaviour
{
    private static SteamManager instance;

    // Set by the host: true unless --no-steam.
    public static bool Initialized { get; set; } = true;

    // Set by the host from --steam-user.
    public static ulong UserId { get; set; }

    // Set by the host from --steam-shared: the folder that the game processes on this machine share.
    public static string SharedDir { get; set; }

    // One manager lives through every scene.
    private void Awake()
    {
        if (instance != null)
        {
            enabled = false;
            Destroy(gameObject);
            return;
        }
        instance = this;
        DontDestroyOnLoad(gameObject);
    }

    // SteamAPI.RunCallbacks: completes the API calls, reads the shared folder, fires the callbacks.
    private void Update()
    {
        if (Initialized)
        {
            SteamClient.Pump();
        }
    }
}
