// Stand-in for Steamworks.NET: the callback and call-result structs, laid out to be marshalled; ids as in Steamworks.NET.
using System.Runtime.InteropServices;

namespace Steamworks
{
    // Callback ids are a base per interface plus an offset: SteamFriends 300, SteamMatchmaking 500,
    // SteamUserStats 1100, SteamNetworking 1200.

    [StructLayout(LayoutKind.Sequential)]
    public struct GameLobbyJoinRequested_t
    {
        public const int k_iCallback = 333;
        public CSteamID m_steamIDLobby;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct AvatarImageLoaded_t
    {
        public const int k_iCallback = 334;
        public int m_iImage;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct LobbyEnter_t
    {
        public const int k_iCallback = 504;
        /// <summary>
        /// Steamworks.NET also has chat permissions and a locked flag between these two fields;
        /// this stub lacks both.
        /// </summary>
        public ulong m_ulSteamIDLobby;
        public uint m_EChatRoomEnterResponse;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct LobbyMatchList_t
    {
        public const int k_iCallback = 510;
        public uint m_nLobbiesMatching;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct LobbyCreated_t
    {
        public const int k_iCallback = 513;
        public EResult m_eResult;
        public ulong m_ulSteamIDLobby;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct UserStatsStored_t
    {
        public const int k_iCallback = 1102;
        public ulong m_nGameID;
        public EResult m_eResult;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct LeaderboardFindResult_t
    {
        public const int k_iCallback = 1104;
        public SteamLeaderboard_t m_hSteamLeaderboard;
        public byte m_bLeaderboardFound;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct LeaderboardScoreUploaded_t
    {
        public const int k_iCallback = 1106;
        public byte m_bSuccess;
        public SteamLeaderboard_t m_hSteamLeaderboard;
        public int m_nScore;
        /// <summary>
        /// Steamworks.NET also holds the new and previous global rank after this field.
        /// </summary>
        public byte m_bScoreChanged;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct P2PSessionRequest_t
    {
        public const int k_iCallback = 1202;
        public CSteamID m_steamIDRemote;
    }
}
