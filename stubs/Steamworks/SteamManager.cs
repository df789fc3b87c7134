// Stand-in for Steamworks.NET's SteamManager: whether the Steam client is running, and who the player is.
public class SteamManager
{
    // Set by the host: true unless --no-steam.
    public static bool Initialized { get; set; } = true;

    // Set by the host from --steam-user.
    public static ulong UserId { get; set; }

    // Set by the host from --steam-shared: the folder that the game processes on this machine share.
    public static string SharedDir { get; set; }
}
