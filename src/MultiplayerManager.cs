/*
 * Runs two-player matchmaking and messaging on Steam as a lazily built singleton whose Update
 * advances all asynchronous work. SearchPublicLobby, CreateLobby and JoinLobby each start one
 * Steam call, and only one can run at a time. Update polls that call, retrying with a shared timer
 * and attempt counter, and records the resulting lobby, host flag and joined state; abandoned
 * calls wait in expired lists until Steam answers, and then any lobby they entered is left. Once
 * FindOpponentInLobby picks the other member, Update reads that opponent's peer-to-peer packets
 * into a queue drained by ReadReceivedPackets, answers stage and signal packets with
 * confirmations, and resends confirmed-delivery packets until their confirmation arrives. Stage
 * choice, avatars, invitations and a repeated quit signal are also kept here, with Steam callbacks
 * feeding into the same instance.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Steamworks;

public class MultiplayerManager
{
    /// <summary>
    /// Lobby metadata key and values. SearchPublicLobby filters on the waiting value, and a created
    /// lobby is tagged waiting. The host switches the tag to playing once an opponent is found, so
    /// the lobby no longer matches searches.
    /// </summary>
    protected const string LOBBY_KEY_STATE = "state";

    protected const string LOBBY_STATE_PLAYING = "playing";

    protected const string LOBBY_STATE_WAITING = "waiting";

    /// <summary>
    /// The starters raise mAPICount before the timeout check in Update. Attempts one and two
    /// therefore time out after API_TIMEOUT, the third only after API_TIMEOUT_LONG, and no fourth
    /// attempt is started.
    /// </summary>
    protected const int RETRY_MAXIMUM = 3;

    /// <summary>
    /// Inclusive range of stage numbers handed out by DetermineNextStage: 2 through 19, eighteen
    /// stages in all.
    /// </summary>
    protected const int LEVEL_MINIMUM = 2;

    protected const int LEVEL_MAXIMUM = 19;

    protected const float API_TIMEOUT = 5f;

    protected const float API_TIMEOUT_LONG = 15f;

    /// <summary>
    /// Seconds between resends of a packet that is still waiting for its confirmation.
    /// </summary>
    protected const float PACKET_COOLDOWN = 2f;

    public const float AVATAR_BASE_SIZE = 184f;

    /// <summary>
    /// Must stay declared before the callback fields. Static initializers run in textual order, and
    /// the callbacks call Instance, which fills this field. If the null assignment ran after them,
    /// it would discard that instance, and a second one would be built on the next access while the
    /// callbacks stay bound to the first.
    /// </summary>
    private static MultiplayerManager sInstance = null;


    /// <summary>
    /// These registrations are made during static initialization, so the first use of the class
    /// builds the singleton and binds these Steam callbacks to it.
    /// </summary>
    protected static Callback<P2PSessionRequest_t> sP2PRequest = Callback<P2PSessionRequest_t>.Create(new Callback<P2PSessionRequest_t>.DispatchDelegate(Instance.OnP2PRequest));

    protected static Callback<AvatarImageLoaded_t> sAvatarLoaded = Callback<AvatarImageLoaded_t>.Create(new Callback<AvatarImageLoaded_t>.DispatchDelegate(Instance.OnAvatarLoad));

    protected static Callback<GameLobbyJoinRequested_t> sLobbyRequest = Callback<GameLobbyJoinRequested_t>.Create(new Callback<GameLobbyJoinRequested_t>.DispatchDelegate(Instance.OnLobbyRequest));


    /// <summary>
    /// Seconds since the current search, create or join started. One timer serves all three because
    /// the starters allow only one of them at a time, and each start resets it to zero.
    /// </summary>
    protected float mAPITime;

    /// <summary>
    /// Accumulator for the repeated quit signal; reaching one second triggers a send.
    /// </summary>
    protected float mQuitTime;


    /// <summary>
    /// Maps each packet sent with requestConfirmation to the one-element array returned to the
    /// caller. Element 0 becomes true when the matching confirmation arrives, and the entry is then
    /// removed.
    /// </summary>
    protected Dictionary<NetworkPacket, bool[]> mPacketResponses;

    /// <summary>
    /// Holds the same keys as mPacketResponses, mapped to seconds since the last send; Update
    /// resends a packet once its value reaches PACKET_COOLDOWN.
    /// </summary>
    protected Dictionary<NetworkPacket, float> mPacketCooldowns;


    /// <summary>
    /// Peer that keeps receiving quit signals. It is kept apart from mOpponentID and Reset does not
    /// touch it, so the signals continue after the match state is cleared.
    /// </summary>
    protected CSteamID mQuitTarget;

    protected int mQuitCount;

    /// <summary>
    /// Attempts made for the current operation; reset to zero on success.
    /// </summary>
    protected int mAPICount;

    /// <summary>
    /// Handles of the in-flight Steam calls, SteamAPICall_t.Invalid when idle. The IsJoiningLobby,
    /// IsCreatingLobby and IsSearchingForLobby queries read these.
    /// </summary>
    protected SteamAPICall_t mActiveJoin;

    protected SteamAPICall_t mActiveCreate;

    protected SteamAPICall_t mActiveSearch;

    /// <summary>
    /// Calls given up by timeout or by Reset. Update polls them until Steam reports completion,
    /// then leaves any lobby a late create or join put this user in.
    /// </summary>
    protected List<SteamAPICall_t> mExpiredJoins;

    protected List<SteamAPICall_t> mExpiredCreates;

    protected List<SteamAPICall_t> mExpiredSearches;

    /// <summary>
    /// Remembers the requested lobby type so that a retried CreateLobby asks for the same one.
    /// </summary>
    protected bool mActiveCreatePrivate;

    protected bool mHost;

    protected bool mJoinedLobby;


    protected Sprite mEmptyAvatar;

    /// <summary>
    /// Lobby id text taken from the launch command line; JoinLobby clears it once it is used.
    /// </summary>
    protected string mLaunchInvitation;

    /// <summary>
    /// Lobby id text from an overlay join request; JoinLobby clears it once it is used.
    /// </summary>
    protected string mInvitation;

    /// <summary>
    /// Lobby picked by a search, created by this user, or passed to JoinLobby; Nil when there is
    /// none. A found lobby is not necessarily joined: mJoinedLobby tracks membership.
    /// </summary>
    protected CSteamID mLobbyID;

    /// <summary>
    /// Received non-confirmation packets from the opponent, in arrival order, until
    /// ReadReceivedPackets drains them.
    /// </summary>
    protected List<NetworkPacket> mPackets;

    /// <summary>
    /// Stages already played or chosen. Its count is the previous-stages number that both peers
    /// compare to stay in step.
    /// </summary>
    protected HashSet<int> mStages;


    protected Sprite mAvatar;

    /// <summary>
    /// Steam image handle for this user's avatar. A value of zero or below means it is not
    /// available yet, so Update asks again.
    /// </summary>
    protected int mAvatarID;

    /// <summary>
    /// The agreed next stage. It is -1 until DetermineNextStage picks one or SetNextStage accepts
    /// one.
    /// </summary>
    protected int mStage;

    protected CSteamID mOpponentID;

    protected string mOpponentName;

    protected Sprite mOpponentAvatar;

    /// <summary>
    /// Seconds since the last valid packet from the opponent; it grows only while opponent data
    /// exists.
    /// </summary>
    protected float mPacketDuration;

    protected int mOpponentAvatarID;

    /// <summary>
    /// The static callback initializers call this getter first, so the instance is normally built
    /// during type initialization.
    /// </summary>
    public static MultiplayerManager Instance
    {
        get
        {
            if(sInstance == null)
                sInstance = new MultiplayerManager();

            return sInstance;
        }
    }

    protected MultiplayerManager()
    {
        mAvatar = null;
        mInvitation = null;
        mLaunchInvitation = null;
        mStages = new HashSet<int>();
        mPackets = new List<NetworkPacket>();
        mPacketCooldowns = new Dictionary<NetworkPacket, float>();
        mPacketResponses = new Dictionary<NetworkPacket, bool[]>();
        mExpiredSearches = new List<SteamAPICall_t>();
        mExpiredCreates = new List<SteamAPICall_t>();
        mExpiredJoins = new List<SteamAPICall_t>();

        mQuitTarget = CSteamID.Nil;
        mQuitCount = 0;
        mQuitTime = 0;
        mAvatarID = 0;

        // Reset runs after the collections above exist, because it adds to the expired lists and
        // clears the stage set and packet tables.
        Reset();

        mLaunchInvitation = ReadLaunchInvitation();
    }

    /// <summary>
    /// Returns the match state to idle. It leaves a joined lobby, clears host, opponent, lobby,
    /// stage and pending-packet data, and moves in-flight calls to the expired lists. The
    /// received-packet queue, quit signalling, own avatar and invitations are kept.
    /// </summary>
    public void Reset()
    {
        // This must come first: LeaveLobby acts only while IsLobbyJoined is true, which needs
        // mLobbyID and mJoinedLobby still set.
        if(IsLobbyJoined())
            LeaveLobby();

        mHost              = false;
        mJoinedLobby       = false;
        mOpponentName      = null;
        mOpponentAvatar    = null;
        mOpponentAvatarID  = 0;
        mAPICount          = 0;
        mAPITime           = 0;
        mActiveCreatePrivate = false;
        mOpponentID        = CSteamID.Nil;
        mLobbyID           = CSteamID.Nil;
        mStage             = -1;

        // Pending calls are moved rather than dropped, so Update can still leave any lobby they
        // end up creating or entering.
        if(mActiveJoin != SteamAPICall_t.Invalid)
            mExpiredJoins.Add(mActiveJoin);
        if(mActiveCreate != SteamAPICall_t.Invalid)
            mExpiredCreates.Add(mActiveCreate);
        if(mActiveSearch != SteamAPICall_t.Invalid)
            mExpiredSearches.Add(mActiveSearch);

        mActiveSearch      = SteamAPICall_t.Invalid;
        mActiveCreate      = SteamAPICall_t.Invalid;
        mActiveJoin        = SteamAPICall_t.Invalid;

        mStages.Clear();

        mPacketCooldowns.Clear();
        mPacketResponses.Clear();
    }

    public bool IsGameHost()
    {
        return mHost;
    }

    public bool IsLobbyFound()
    {
        return mLobbyID != CSteamID.Nil;
    }

    public bool IsInitialized()
    {
        return SteamManager.Initialized;
    }

    public bool IsLobbyJoined()
    {
        return IsLobbyFound() && mJoinedLobby;
    }

    public bool HasOpponentData()
    {
        return mOpponentID != CSteamID.Nil;
    }

    public bool IsJoiningLobby()
    {
        return mActiveJoin != SteamAPICall_t.Invalid;
    }

    public bool IsCreatingLobby()
    {
        return mActiveCreate != SteamAPICall_t.Invalid;
    }

    public bool IsSearchingForLobby()
    {
        return mActiveSearch != SteamAPICall_t.Invalid;
    }

    public string GetLaunchInvitation()
    {
        return mLaunchInvitation;
    }

    public string GetInvitation()
    {
        return mInvitation;
    }

    public float GetTimeSinceLastPacket()
    {
        return mPacketDuration;
    }

    public int GetPreviousStagesCount()
    {
        return mStages.Count;
    }

    public Sprite GetAvatar()
    {
        return mAvatar;
    }

    public int GetNextStage()
    {
        return mStage;
    }

    /// <summary>
    /// Returns Nil rather than calling Steam when Steam is not initialized.
    /// </summary>
    public CSteamID GetUserID()
    {
        if(!SteamManager.Initialized)
            return CSteamID.Nil;

        return SteamUser.GetSteamID();
    }

    public string GetUserName()
    {
        if(!SteamManager.Initialized)
            return null;

        return SteamFriends.GetPersonaName();
    }

    public string GetOpponentName()
    {
        if(!HasOpponentData())
            return null;
        
        // The name is cached. When none is stored yet, Steam's nickname for the opponent is
        // fetched once and kept.
        if(mOpponentName == null)
            mOpponentName = SteamFriends.GetPlayerNickname(mOpponentID);

        return mOpponentName;
    }

    /// <summary>
    /// Returns the default picture until the opponent's avatar sprite has been built.
    /// </summary>
    public Sprite GetOpponentAvatar()
    {
        if(mOpponentAvatar != null)
            return mOpponentAvatar;

        return GetEmptyAvatar();
    }

    public Sprite GetEmptyAvatar()
    {
        // The default picture is loaded from Resources once and cached. If the texture is missing,
        // this returns null and the load is tried again on the next call.
        if(mEmptyAvatar == null)
        {
            Texture2D avatar = Resources.Load<Texture2D>("GameplayInterface/DefaultProfilePicture");
            if(avatar != null)
            {
                mEmptyAvatar = Sprite.Create(avatar, new Rect(0, 0, avatar.width, avatar.height), Vector2.zero);
            }
        }

        return mEmptyAvatar;
    }

    /// <summary>
    /// Drains the queue, so each packet is returned to a caller only once, in arrival order.
    /// </summary>
    public NetworkPacket[] ReadReceivedPackets()
    {
        NetworkPacket[] packets = mPackets.ToArray();
        mPackets.Clear();
        return packets;
    }

    /// <summary>
    /// A blocking connectivity probe on the calling thread. It opens up to three public web
    /// addresses in turn and reports true as soon as one stream opens. Any exception counts as a
    /// failure for that address, and each opened stream is closed without being read.
    /// </summary>
    public bool CheckInternetConnection()
    {
        bool connected = false;
        System.IO.Stream download = null;
        try
        {
            download = new System.Net.WebClient().OpenRead("http://www.google.com");
            connected = true;
        }
        catch(System.Exception) { }

        if(download != null)
            download.Close();

        if(!connected)
        {
            try
            {
                download = new System.Net.WebClient().OpenRead("http://www.facebook.com");
                connected = true;
            }
            catch(System.Exception) { }

            if(download != null)
                download.Close();
        }

        if(!connected)
        {
            try
            {
                download = new System.Net.WebClient().OpenRead("http://store.steampowered.com");
                connected = true;
            }
            catch(System.Exception) { }

            if(download != null)
                download.Close();
        }

        return connected;
    }

    /// <summary>
    /// Returns the argument that follows the first "+connect_lobby" on the command line. It returns
    /// null when the flag is absent or is the last argument, and swallows any exception.
    /// </summary>
    protected string ReadLaunchInvitation()
    {
        string invitation = null;

        try
        {
            // Invitation passed at game launch
            string[] args = System.Environment.GetCommandLineArgs();
            for(int i = 0; i < args.Length && invitation == null; i++)
            {
                if("+connect_lobby".Equals(args[i]))
                {
                    if(args.Length > (i + 1))
                        invitation = args[i + 1];
                }
            }
        }
        catch(System.Exception) { }

        return invitation;
    }

    /// <summary>
    /// All asynchronous work advances here in a fixed order: avatar fetches, cleanup of expired
    /// calls, the active search, create or join, packet reading and resending, then quit signals.
    /// </summary>
    public void Update()
    {
        if(IsInitialized())
        {
            // An id of zero or below means the image is not ready, so the request repeats every
            // frame until Steam returns a handle. OnAvatarLoad covers images that finish loading
            // later.
            if(mAvatarID <= 0)
            {
                mAvatarID = SteamFriends.GetLargeFriendAvatar(GetUserID());
                if(mAvatarID > 0)
                    CreateAvatar(mAvatarID);
            }

            if(HasOpponentData() && mOpponentAvatarID <= 0)
            {
                mOpponentAvatarID = SteamFriends.GetLargeFriendAvatar(mOpponentID);
                if(mOpponentAvatarID > 0)
                    CreateAvatar(mOpponentAvatarID);
            }
        }

        // Completed handles are collected first and removed after each loop, because removing
        // entries while indexing forward through a list would skip elements.
        List<SteamAPICall_t> removeCalls = new List<SteamAPICall_t>();

        // Expired searches are only dropped once Steam reports them complete; no result is read
        // from them.
        for(int i = 0; i < mExpiredSearches.Count; i++)
        {
            bool failedAPICall;
            bool completed = SteamUtils.IsAPICallCompleted(mExpiredSearches[i], out failedAPICall);

            if(completed)
            {
                removeCalls.Add(mExpiredSearches[i]);
            }
        }

        for(int i = 0; i < removeCalls.Count; i++)
        {
            mExpiredSearches.Remove(removeCalls[i]);
        }
        removeCalls.Clear();

        // A stale create that succeeded still put this user into the new lobby, so that lobby is
        // left here.
        for(int i = 0; i < mExpiredCreates.Count; i++)
        {
            bool failedAPICall;
            bool completed = SteamUtils.IsAPICallCompleted(mExpiredCreates[i], out failedAPICall);

            if(completed)
            {
                if(!failedAPICall)
                {
                    // Steam writes the result struct into unmanaged memory sized for
                    // LobbyCreated_t. PtrToStructure copies it out, and the buffer is freed below
                    // whether or not reading worked.
                    int lobbyCreatedSize = Marshal.SizeOf(typeof(LobbyCreated_t));
                    IntPtr lobbyCreatedData = Marshal.AllocHGlobal(lobbyCreatedSize);

                    bool wasRetrieved = SteamUtils.GetAPICallResult(mExpiredCreates[i], lobbyCreatedData, lobbyCreatedSize, LobbyCreated_t.k_iCallback, out failedAPICall);

                    if(wasRetrieved && !failedAPICall)
                    {
                        try
                        {
                            LobbyCreated_t lobbyCreated = (LobbyCreated_t)Marshal.PtrToStructure(lobbyCreatedData, typeof(LobbyCreated_t));
                            if(lobbyCreated.m_eResult == EResult.k_EResultOK)
                            {
                                SteamMatchmaking.LeaveLobby(new CSteamID(lobbyCreated.m_ulSteamIDLobby));
                            }
                        }
                        catch(System.Exception) { }
                    }

                    Marshal.FreeHGlobal(lobbyCreatedData);
                }

                removeCalls.Add(mExpiredCreates[i]);
            }
        }

        for(int i = 0; i < removeCalls.Count; i++)
        {
            mExpiredCreates.Remove(removeCalls[i]);
        }
        removeCalls.Clear();

        for(int i = 0; i < mExpiredJoins.Count; i++)
        {
            bool failedAPICall;
            bool completed = SteamUtils.IsAPICallCompleted(mExpiredJoins[i], out failedAPICall);

            if(completed)
            {
                if(!failedAPICall)
                {
                    int lobbyEnterSize = Marshal.SizeOf(typeof(LobbyEnter_t));
                    IntPtr lobbyEnterData = Marshal.AllocHGlobal(lobbyEnterSize);

                    bool wasRetrieved = SteamUtils.GetAPICallResult(mExpiredJoins[i], lobbyEnterData, lobbyEnterSize, LobbyEnter_t.k_iCallback, out failedAPICall);

                    if(wasRetrieved && !failedAPICall)
                    {
                        try
                        {
                            LobbyEnter_t lobbyEnter = (LobbyEnter_t)Marshal.PtrToStructure(lobbyEnterData, typeof(LobbyEnter_t));
                            // The join outcome is not checked: the lobby is left whenever the
                            // result can be read, unless it is the lobby currently joined or being joined.
                            if(!((IsLobbyJoined() || IsJoiningLobby()) && mLobbyID.m_SteamID == lobbyEnter.m_ulSteamIDLobby))
                                SteamMatchmaking.LeaveLobby(new CSteamID(lobbyEnter.m_ulSteamIDLobby));
                        }
                        catch(System.Exception) { }
                    }

                    Marshal.FreeHGlobal(lobbyEnterData);
                }

                removeCalls.Add(mExpiredJoins[i]);
            }
        }

        for(int i = 0; i < removeCalls.Count; i++)
        {
            mExpiredJoins.Remove(removeCalls[i]);
        }
        removeCalls.Clear();

        if(mActiveSearch != SteamAPICall_t.Invalid)
        {
            bool timeout = false;
            mAPITime += Time.deltaTime;

            // Example of the timeout rule: with mAPICount at 1 or 2 an attempt times out at 5
            // seconds, and at 3 only at 15 seconds. Three unanswered attempts therefore take 5 + 5
            // + 15 = 25 seconds before the manager gives up.
            if((mAPITime >= API_TIMEOUT && mAPICount < RETRY_MAXIMUM) || mAPITime >= API_TIMEOUT_LONG)
            {
                timeout = true;
            }

            bool failedAPICall;
            bool completed = SteamUtils.IsAPICallCompleted(mActiveSearch, out failedAPICall);

            // A finished call ends this attempt. timeout stays true, which means retry, unless the
            // result is read successfully, so a call that completes with failure is retried like a
            // timeout.
            if(completed)
            {
                timeout = true;

                if(!failedAPICall)
                {
                    int lobbyListSize = Marshal.SizeOf(typeof(LobbyMatchList_t));
                    IntPtr lobbyListData = Marshal.AllocHGlobal(lobbyListSize);

                    bool wasRetrieved = SteamUtils.GetAPICallResult(mActiveSearch, lobbyListData, lobbyListSize, LobbyMatchList_t.k_iCallback, out failedAPICall);

                    // A readable result counts as success even with zero matches. The counter
                    // resets, no retry follows, and mLobbyID stays unchanged, so callers check
                    // IsLobbyFound.
                    if(wasRetrieved && !failedAPICall)
                    {
                        timeout = false;
                        mAPICount = 0;

                        try
                        {
                            LobbyMatchList_t lobbyList = (LobbyMatchList_t)Marshal.PtrToStructure(lobbyListData, typeof(LobbyMatchList_t));

                            if(lobbyList.m_nLobbiesMatching > 0)
                            {
                                // Only the first matching lobby is taken.
                                mLobbyID = SteamMatchmaking.GetLobbyByIndex(0);
                            }
                        }
                        catch(System.Exception) { }
                    }

                    Marshal.FreeHGlobal(lobbyListData);
                }

                mActiveSearch = SteamAPICall_t.Invalid;
            }
            
            // An unfinished handle goes to the expired list. A retry starts only while attempts
            // remain; after that the operation stays idle.
            if(timeout)
            {
                if(mActiveSearch != SteamAPICall_t.Invalid)
                    mExpiredSearches.Add(mActiveSearch);

                mActiveSearch = SteamAPICall_t.Invalid;

                if(mAPICount < RETRY_MAXIMUM)
                    SearchPublicLobby();
            }
        }

        if(mActiveCreate != SteamAPICall_t.Invalid)
        {
            bool timeout = false;
            mAPITime += Time.deltaTime;

            if((mAPITime >= API_TIMEOUT && mAPICount < RETRY_MAXIMUM) || mAPITime >= API_TIMEOUT_LONG)
            {
                timeout = true;
            }

            bool failedAPICall;
            bool completed = SteamUtils.IsAPICallCompleted(mActiveCreate, out failedAPICall);

            if(completed)
            {
                timeout = true;

                if(!failedAPICall)
                {
                    int lobbyCreatedSize = Marshal.SizeOf(typeof(LobbyCreated_t));
                    IntPtr lobbyCreatedData = Marshal.AllocHGlobal(lobbyCreatedSize);

                    bool wasRetrieved = SteamUtils.GetAPICallResult(mActiveCreate, lobbyCreatedData, lobbyCreatedSize, LobbyCreated_t.k_iCallback, out failedAPICall);

                    if(wasRetrieved && !failedAPICall)
                    {
                        try
                        {
                            LobbyCreated_t lobbyCreated = (LobbyCreated_t)Marshal.PtrToStructure(lobbyCreatedData, typeof(LobbyCreated_t));
                            // Only an OK result with a non-Nil lobby id counts as success. The
                            // creator becomes host and is already a member, and the waiting tag
                            // lets public searches find the lobby.
                            if(lobbyCreated.m_eResult == EResult.k_EResultOK)
                            {
                                mLobbyID = new CSteamID(lobbyCreated.m_ulSteamIDLobby);
                                if(mLobbyID != CSteamID.Nil)
                                {
                                    timeout = false;
                                    mAPICount = 0;
                                    mHost = true;
                                    mJoinedLobby = true;

                                    SteamMatchmaking.SetLobbyData(mLobbyID, LOBBY_KEY_STATE, LOBBY_STATE_WAITING);
                                }
                            }
                        }
                        catch(System.Exception) { }
                    }

                    Marshal.FreeHGlobal(lobbyCreatedData);
                }

                mActiveCreate = SteamAPICall_t.Invalid;
            }
            
            if(timeout)
            {
                if(mActiveCreate != SteamAPICall_t.Invalid)
                    mExpiredCreates.Add(mActiveCreate);

                mActiveCreate = SteamAPICall_t.Invalid;

                // The retry asks for the lobby type remembered from the original request.
                if(mAPICount < RETRY_MAXIMUM)
                    CreateLobby(mActiveCreatePrivate);
            }
        }

        if(mActiveJoin != SteamAPICall_t.Invalid)
        {
            bool timeout = false;
            mAPITime += Time.deltaTime;

            if((mAPITime >= API_TIMEOUT && mAPICount < RETRY_MAXIMUM) || mAPITime >= API_TIMEOUT_LONG)
            {
                timeout = true;
            }

            bool failedAPICall;
            bool completed = SteamUtils.IsAPICallCompleted(mActiveJoin, out failedAPICall);

            if(completed)
            {
                timeout = true;

                if(!failedAPICall)
                {
                    int lobbyEnterSize = Marshal.SizeOf(typeof(LobbyEnter_t));
                    IntPtr lobbyEnterData = Marshal.AllocHGlobal(lobbyEnterSize);

                    bool wasRetrieved = SteamUtils.GetAPICallResult(mActiveJoin, lobbyEnterData, lobbyEnterSize, LobbyEnter_t.k_iCallback, out failedAPICall);

                    if(wasRetrieved && !failedAPICall)
                    {
                        try
                        {
                            LobbyEnter_t lobbyEnter = (LobbyEnter_t)Marshal.PtrToStructure(lobbyEnterData, typeof(LobbyEnter_t));
                            // After a successful entry, this user stays only if they own the lobby
                            // or at least two members are present. Otherwise the lobby is left and
                            // its id cleared. timeout was already set to false above, so no retry
                            // follows.
                            if(lobbyEnter.m_EChatRoomEnterResponse == (uint)EChatRoomEnterResponse.k_EChatRoomEnterResponseSuccess)
                            {
                                timeout = false;
                                mAPICount = 0;

                                mLobbyID = new CSteamID(lobbyEnter.m_ulSteamIDLobby);
                                int numberOfPlayers = SteamMatchmaking.GetNumLobbyMembers(mLobbyID);
                                mHost = (SteamMatchmaking.GetLobbyOwner(mLobbyID).m_SteamID == SteamUser.GetSteamID().m_SteamID);

                                if(mHost || (numberOfPlayers >= 2))
                                {
                                    mJoinedLobby = true;
                                }
                                else
                                {
                                    SteamMatchmaking.LeaveLobby(mLobbyID);

                                    mLobbyID = CSteamID.Nil;
                                    mJoinedLobby = false;
                                    mHost = false;
                                }
                            }
                        }
                        catch(System.Exception) { }
                    }

                    Marshal.FreeHGlobal(lobbyEnterData);
                }

                mActiveJoin = SteamAPICall_t.Invalid;
            }
            
            if(timeout)
            {
                if(mActiveJoin != SteamAPICall_t.Invalid)
                    mExpiredJoins.Add(mActiveJoin);

                mActiveJoin = SteamAPICall_t.Invalid;

                // JoinLobby without an argument retries the same mLobbyID, which failed attempts
                // leave in place.
                if(mAPICount < RETRY_MAXIMUM)
                    JoinLobby();
            }
        }
        
        if(HasOpponentData())
        {
            mPacketDuration += Time.deltaTime;

            uint size = 0;
            uint readSize = 0;
            CSteamID remoteID = new CSteamID();
            // Each available packet is read into a buffer of its reported size. Packets from
            // anyone other than the quit target or the opponent are read and discarded.
            while(SteamNetworking.IsP2PPacketAvailable(out size))
            {
                byte[] data = new byte[size];
                bool wasRead = SteamNetworking.ReadP2PPacket(data, size, out readSize, out remoteID);
                if(wasRead)
                {
                    // A confirmed quit signal from the quit target stops the remaining quit
                    // resends. The two sender checks are independent, so when the quit target is
                    // also the opponent, the same packet goes through both paths.
                    if(remoteID.m_SteamID == mQuitTarget.m_SteamID)
                    {
                        NetworkPacket packet = NetworkPacket.CreatePacket(data);
                        if(packet != null && !packet.IsInvalid() && packet.IsConfirmation() && packet is PacketSignal && (packet as PacketSignal).IsQuit())
                        {
                            mQuitTime = 0;
                            mQuitCount = 0;
                            mQuitTarget = CSteamID.Nil;
                        }
                    }

                    if(remoteID.m_SteamID == mOpponentID.m_SteamID)
                    {
                        NetworkPacket packet = NetworkPacket.CreatePacket(data);
                        if(packet != null && !packet.IsInvalid())
                        {
                            mPacketDuration = 0f;

                            // Requests are queued for the game. Stage and signal packets are also
                            // answered at once with their confirmation form. The answer is sent
                            // without asking for confirmation itself, so confirmations never
                            // trigger further confirmations.
                            if(!packet.IsConfirmation())
                            {
                                mPackets.Add(packet);

                                if(packet is PacketStage || packet is PacketSignal)
                                {
                                    NetworkPacket responsePacket = NetworkPacket.TogglePacketResponse(packet);
                                    if(responsePacket != null)
                                        SendPacket(responsePacket, false);
                                }
                            }
                            else
                            {
                                // The confirmation is turned back into its request form and
                                // compared by data with each pending packet. The first match is
                                // marked delivered through the caller's array and is no longer
                                // resent; confirmations that match nothing pending are ignored.
                                NetworkPacket foundPacket = null;

                                NetworkPacket testPacket = NetworkPacket.TogglePacketResponse(packet);

                                var packetList = new List<NetworkPacket>(mPacketCooldowns.Keys);
                                for(int i = 0; i < packetList.Count && foundPacket == null; i++)
                                {
                                    if(NetworkPacket.IsDataEqual(packetList[i], testPacket))
                                    {
                                        foundPacket = packetList[i];
                                    }
                                }

                                if(foundPacket != null)
                                {
                                    mPacketResponses[foundPacket][0] = true;

                                    mPacketResponses.Remove(foundPacket);
                                    mPacketCooldowns.Remove(foundPacket);
                                }
                            }
                        }
                    }
                }
            }

            // Pending packets are resent every PACKET_COOLDOWN seconds. Subtracting instead of
            // zeroing keeps the leftover time, for example 2.03 becomes 0.03. A copy of the keys
            // is iterated so that values can be written inside the loop.
            var packets = new List<NetworkPacket>(mPacketCooldowns.Keys);
            for(int i = 0; i < packets.Count; i++)
            {
                mPacketCooldowns[packets[i]] += Time.deltaTime;

                if(mPacketCooldowns[packets[i]] >= PACKET_COOLDOWN)
                {
                    SendPacket(packets[i], false);
                    mPacketCooldowns[packets[i]] -= PACKET_COOLDOWN;
                }
            }
        }

        // Quit signals go out once a second, unreliable and unconfirmed, until the count runs out.
        // SendQuitPacket starts the timer at 1, so the first signal leaves on the next Update;
        // with a count of 3, sends happen at roughly 0, 1 and 2 seconds.
        if(mQuitTarget != CSteamID.Nil && mQuitCount > 0)
        {
            mQuitTime += Time.deltaTime;
            if(mQuitTime >= 1f)
            {
                PacketSignal packet = new PacketSignal(GetPreviousStagesCount());
                packet.SetQuit();
                SteamNetworking.SendP2PPacket(mQuitTarget, packet.GetData(), packet.GetSize(), EP2PSend.k_EP2PSendUnreliable);

                mQuitTime -= 1f;
                mQuitCount--;
                if(mQuitCount <= 0)
                {
                    mQuitTime = 0;
                    mQuitCount = 0;
                    mQuitTarget = CSteamID.Nil;
                }
            }
        }
    }

    /// <summary>
    /// Shared form of the result reads done in Update. It returns an unmanaged buffer holding the
    /// call's result struct, which the caller must free with Marshal.FreeHGlobal. It returns
    /// IntPtr.Zero when the handle is invalid, the call is unfinished or failed, or the result
    /// cannot be read; completed reports whether Steam finished the call.
    /// </summary>
    protected IntPtr ReadAPIResult(SteamAPICall_t api, Type format, int callbackType, out bool completed)
    {
        completed = false;

        IntPtr ret = IntPtr.Zero;

        if(api != SteamAPICall_t.Invalid)
        {
            bool failedAPICall;
            completed = SteamUtils.IsAPICallCompleted(api, out failedAPICall);

            if(completed && !failedAPICall)
            {
                int size = Marshal.SizeOf(format);
                ret = Marshal.AllocHGlobal(size);
                bool wasRetrieved = SteamUtils.GetAPICallResult(api, ret, size, callbackType, out failedAPICall);

                if(!wasRetrieved || failedAPICall)
                {
                    Marshal.FreeHGlobal(ret);
                    ret = IntPtr.Zero;
                }
            }
        }

        return ret;
    }

    /// <summary>
    /// Only the host of a joined lobby opens the overlay invite dialog; any other caller returns
    /// silently.
    /// </summary>
    public void OpenInviteDialog()
    {
        if(!IsGameHost())
            return;

        if(!IsLobbyJoined())
            return;

        SteamFriends.ActivateGameOverlayInviteDialog(mLobbyID);
    }

    /// <summary>
    /// Starts one search for lobbies tagged waiting, adding the filter just before the request. The
    /// call is ignored while any search, create or join is running.
    /// </summary>
    public void SearchPublicLobby()
    {
        if(IsSearchingForLobby() || IsJoiningLobby() || IsCreatingLobby())
            return;

        SteamMatchmaking.AddRequestLobbyListStringFilter(LOBBY_KEY_STATE, LOBBY_STATE_WAITING, ELobbyComparison.k_ELobbyComparisonEqual);
        mActiveSearch = SteamMatchmaking.RequestLobbyList();

        mAPITime = 0;
        mAPICount++;
    }

    /// <summary>
    /// Requests a lobby of the chosen type with room for two members. The call is ignored while
    /// another operation runs or a lobby is already joined. The packet queue is cleared, so packets
    /// left from an earlier match are not read into the new one.
    /// </summary>
    public void CreateLobby(bool privateLobby)
    {
        if(IsSearchingForLobby() || IsJoiningLobby() || IsCreatingLobby())
            return;

        if(IsLobbyJoined())
            return;

        mLobbyID = CSteamID.Nil;
        mActiveCreate = SteamMatchmaking.CreateLobby(privateLobby ? ELobbyType.k_ELobbyTypePrivate : ELobbyType.k_ELobbyTypePublic, 2);
        mActiveCreatePrivate = privateLobby;
        mPackets.Clear();

        mAPITime = 0;
        mAPICount++;
    }

    public void JoinLobby(string lobby = null)
    {
        if(IsSearchingForLobby() || IsJoiningLobby() || IsCreatingLobby())
            return;

        // A given lobby string must parse as an unsigned decimal number; a parse failure is
        // swallowed and leaves mLobbyID as it was. A matching stored invitation is cleared so
        // GetInvitation or GetLaunchInvitation no longer returns it.
        if(lobby != null && !IsLobbyJoined())
        {
            try
            {
                ulong lobbyID = Convert.ToUInt64(lobby);
                mLobbyID = new CSteamID(lobbyID);

                if(mLobbyID != CSteamID.Nil)
                {
                    if(mInvitation != null && lobby.Equals(mInvitation))
                        mInvitation = null;
                    else if(mLaunchInvitation != null && lobby.Equals(mLaunchInvitation))
                        mLaunchInvitation = null;
                }
            }
            catch(System.Exception) { }
        }

        // Without an argument, this joins whatever mLobbyID holds, such as a lobby a search found.
        // It does nothing if no lobby is set or one is already joined.
        if(!IsLobbyFound() || IsLobbyJoined())
            return;

        mActiveJoin = SteamMatchmaking.JoinLobby(mLobbyID);
        mPackets.Clear();

        mAPITime = 0;
        mAPICount++;
    }

    /// <summary>
    /// Nothing happens unless a lobby is joined. The host flag and opponent data are left as they
    /// are.
    /// </summary>
    public void LeaveLobby()
    {
        if(!IsLobbyJoined())
            return;

        SteamMatchmaking.LeaveLobby(mLobbyID);

        mJoinedLobby = false;
        mLobbyID = CSteamID.Nil;
    }

    /// <summary>
    /// Takes the first lobby member other than this user as the opponent and returns true whenever
    /// one exists. Name and avatar are refreshed only when that member differs from the stored
    /// opponent, and the host then marks the lobby playing.
    /// </summary>
    public bool FindOpponentInLobby()
    {
        bool foundOpponent = false;

        if(IsLobbyJoined())
        {
            int numberOfPlayers = SteamMatchmaking.GetNumLobbyMembers(mLobbyID);
            if(numberOfPlayers > 1)
            {
                for(int i = 0; i < numberOfPlayers && !foundOpponent; i++)
                {
                    CSteamID memberId = SteamMatchmaking.GetLobbyMemberByIndex(mLobbyID, i);
                    if(memberId != GetUserID())
                    {
                        if(mOpponentID != memberId)
                        {
                            mOpponentID = memberId;
                            mOpponentName = SteamFriends.GetFriendPersonaName(mOpponentID);

                            mOpponentAvatarID = SteamFriends.GetLargeFriendAvatar(mOpponentID);
                            if(mOpponentAvatarID > 0)
                                CreateAvatar(mOpponentAvatarID);

                            if(IsGameHost())
                                SteamMatchmaking.SetLobbyData(mLobbyID, LOBBY_KEY_STATE, LOBBY_STATE_PLAYING);
                        }

                        foundOpponent = true;
                    }
                }
            }
        }

        return foundOpponent;
    }

    /// <summary>
    /// Returns a stage packet for the opponent, or null without opponent data; a new unplayed stage
    /// is chosen only when none is pending. Example: with 3 stages recorded, stagesPlayed is 3, a
    /// fourth stage is picked and recorded, and the packet carries 3. The receiver compares that
    /// with its own count of 3 in SetNextStage.
    /// </summary>
    public NetworkPacket DetermineNextStage()
    {
        NetworkPacket nextStage = null;

        if(HasOpponentData())
        {
            int stagesPlayed = GetPreviousStagesCount();

            if(mStage < 0)
            {
                // Once all 18 stages are recorded, a count above 17, the history is cleared.
                // Without this, the loop below could never find an unused stage.
                if(mStages.Count > (LEVEL_MAXIMUM - LEVEL_MINIMUM))
                    mStages.Clear();

                do
                {
                    // Range's upper bound is exclusive for ints, hence the +1 so that 19 can be
                    // chosen.
                    mStage = UnityEngine.Random.Range(LEVEL_MINIMUM, LEVEL_MAXIMUM + 1);
                }
                while(mStages.Contains(mStage));

                mStages.Add(mStage);
            }

            nextStage = new PacketStage(mStage, stagesPlayed);
        }

        return nextStage;
    }

    /// <summary>
    /// Adopts the opponent's proposed stage only if both sides have played the same number of
    /// stages and the stage is not already recorded. Otherwise mStage is left unchanged.
    /// </summary>
    public void SetNextStage(PacketStage packet)
    {
        if(packet == null || packet.IsInvalid())
            return;

        if(packet.GetPreviousStagesCount() != GetPreviousStagesCount())
            return;

        if(mStages.Count > (LEVEL_MAXIMUM - LEVEL_MINIMUM))
            mStages.Clear();

        if(!mStages.Contains(packet.GetStage()))
        {
            mStage = packet.GetStage();

            mStages.Add(mStage);
        }
    }

    /// <summary>
    /// Marks no stage as pending, so the next DetermineNextStage picks a fresh one while the played
    /// history is kept.
    /// </summary>
    public void ClearNextStage()
    {
        mStage = -1;
    }

    /// <summary>
    /// Only arms the quit signal; Update performs the three sends to the current opponent.
    /// </summary>
    public void SendQuitPacket()
    {
        if(!HasOpponentData())
            return;

        mQuitTime = 1f;
        mQuitCount = 3;
        mQuitTarget = mOpponentID;
    }

    /// <summary>
    /// Sends the packet once, unreliably, to the opponent. With requestConfirmation and a
    /// successful send, it returns a one-element array the caller can poll, and Update resends
    /// until element 0 turns true. Otherwise it returns null, including when the send fails. A
    /// packet instance cannot be pending twice, since Dictionary.Add throws for a key already
    /// present.
    /// </summary>
    public bool[] SendPacket(NetworkPacket packet, bool requestConfirmation = false)
    {
        bool[] packetState = null;

        if(HasOpponentData() && packet != null && !packet.IsInvalid())
        {
            bool result = SteamNetworking.SendP2PPacket(mOpponentID, packet.GetData(), packet.GetSize(), EP2PSend.k_EP2PSendUnreliable);

            if(result && requestConfirmation)
            {
                packetState = new bool[1];

                mPacketCooldowns.Add(packet, 0f);
                mPacketResponses.Add(packet, packetState);
            }
        }

        return packetState;
    }

    /// <summary>
    /// Builds a sprite from a Steam image handle and stores it as this user's or the opponent's
    /// avatar. Ids that match neither current handle are ignored, which filters out avatar-loaded
    /// callbacks for other users.
    /// </summary>
    protected void CreateAvatar(int avatarID)
    {
        if(avatarID <= 0)
            return;

        if(avatarID != mAvatarID && avatarID != mOpponentAvatarID)
            return;

        uint avatarX, avatarY;
        bool wasRetrieved = SteamUtils.GetImageSize(avatarID, out avatarX, out avatarY);
        if(wasRetrieved)
        {
            int avatarSize = Convert.ToInt32(avatarX) * Convert.ToInt32(avatarY) * sizeof(int) * 2;
            byte[] avatarRaw = new byte[avatarSize];
            wasRetrieved = SteamUtils.GetImageRGBA(avatarID, avatarRaw, avatarSize);

            if(wasRetrieved)
            {
                byte[] textureBuffer = new byte[avatarSize];

                // Rows are copied in reverse vertical order, so the image's top row ends at the
                // bottom of the buffer, matching Unity's bottom-up texture rows. For an image 184
                // pixels high, source row 0 lands in row 183.
                for(uint x = 0; x < avatarX; x++)
                {
                    for(uint y = 0; y < avatarY; y++)
                    {
                        for(int i = 0; i < sizeof(int); i++)
                        {
                            for(int j = 0; j < 2; j++)
                            {
                                textureBuffer[(x + (avatarX * ((avatarY - 1) - y))) * sizeof(int) + i + j] = avatarRaw[(x + (avatarX * y)) * sizeof(int) + i + j];
                            }
                        }
                    }
                }

                Texture2D avatarTexture = new Texture2D(Convert.ToInt32(avatarX), Convert.ToInt32(avatarY), TextureFormat.RGBA32, false);
                avatarTexture.LoadRawTextureData(textureBuffer);
                avatarTexture.Apply();

                Sprite avatar = Sprite.Create(avatarTexture, new Rect(0, 0, Convert.ToInt32(avatarX), Convert.ToInt32(avatarY)), Vector2.zero);
                if(avatar != null)
                {
                    if(avatarID == mAvatarID)
                        mAvatar = avatar;
                    else if(avatarID == mOpponentAvatarID)
                        mOpponentAvatar = avatar;
                }
            }
        }
    }

    /// <summary>
    /// Accepts a peer-to-peer session only from the current opponent. Requests from anyone else, or
    /// any request before an opponent is known, are left unanswered.
    /// </summary>
    protected void OnP2PRequest(P2PSessionRequest_t callback)
    {
        if(!HasOpponentData())
            return;

        CSteamID id = callback.m_steamIDRemote;
        if(id.m_SteamID == mOpponentID.m_SteamID)
        {
            SteamNetworking.AcceptP2PSessionWithUser(id);
        }
    }

    /// <summary>
    /// Stores the requested lobby id as text, which JoinLobby later parses back into a number. A
    /// newer request replaces an unused older one.
    /// </summary>
    protected void OnLobbyRequest(GameLobbyJoinRequested_t callback)
    {
        mInvitation = Convert.ToString(callback.m_steamIDLobby);
    }

    /// <summary>
    /// CreateAvatar keeps the loaded image only if it matches a current avatar handle.
    /// </summary>
    protected void OnAvatarLoad(AvatarImageLoaded_t callback)
    {
        CreateAvatar(callback.m_iImage);
    }
}
