// Stand-in for Steamworks.NET's SteamUser: the player logged in (--steam-user).
namespace Steamworks
{
    public static class SteamUser
    {
        public static CSteamID GetSteamID()
        {
            return new CSteamID(SteamClient.Me);
        }
    }
}
