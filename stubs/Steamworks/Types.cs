// Stand-in for Steamworks.NET: the id types (users, lobbies, API calls, the app, leaderboards) and the enums the game uses.
namespace Steamworks
{
    // A user or a lobby; 0 is no one. Equal when their ids are.
    public record struct CSteamID(ulong m_SteamID)
    {
        public static readonly CSteamID Nil = new CSteamID();

        // The decimal id, as Steam prints it (the game turns lobby ids into strings and back).
        public override string ToString()
        {
            return m_SteamID.ToString();
        }
    }

    // The handle of an asynchronous call; 0 is none.
    public record struct SteamAPICall_t(ulong m_SteamAPICall)
    {
        public static readonly SteamAPICall_t Invalid = new SteamAPICall_t(0);
    }

    public struct AppId_t
    {
        public uint m_AppId;

        public AppId_t(uint value)
        {
            m_AppId = value;
        }
    }

    public struct CGameID
    {
        public ulong m_GameID;

        // A plain app's game id is its app id.
        public CGameID(AppId_t nAppID)
        {
            m_GameID = nAppID.m_AppId;
        }
    }

    public struct SteamLeaderboard_t
    {
        public ulong m_SteamLeaderboard;

        public SteamLeaderboard_t(ulong value)
        {
            m_SteamLeaderboard = value;
        }
    }

    public enum EResult
    {
        k_EResultOK = 1,
    }

    public enum EChatRoomEnterResponse
    {
        k_EChatRoomEnterResponseSuccess = 1,
        k_EChatRoomEnterResponseDoesntExist = 2,
        k_EChatRoomEnterResponseFull = 4,
    }

    public enum ELobbyType
    {
        k_ELobbyTypePrivate = 0,
        k_ELobbyTypePublic = 2,
    }

    public enum ELobbyComparison
    {
        k_ELobbyComparisonEqual = 0,
    }

    // Packets are delivered whole and in order here, whichever way they are sent.
    public enum EP2PSend
    {
        k_EP2PSendUnreliable = 0,
    }

    public enum ELeaderboardSortMethod
    {
        k_ELeaderboardSortMethodAscending = 1,
        k_ELeaderboardSortMethodDescending = 2,
    }

    public enum ELeaderboardDisplayType
    {
        k_ELeaderboardDisplayTypeNumeric = 1,
    }

    public enum ELeaderboardUploadScoreMethod
    {
        k_ELeaderboardUploadScoreMethodKeepBest = 1,
        k_ELeaderboardUploadScoreMethodForceUpdate = 2,
    }
}
