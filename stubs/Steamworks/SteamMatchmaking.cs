// Stand-in for Steamworks.NET's SteamMatchmaking: lobbies, each a file in the shared folder, changed under the folder's lock.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Steamworks
{
    public static class SteamMatchmaking
    {
        // Lobby ids are chat-room ids, as Steam's: this base plus the time of creation in microseconds.
        private const ulong LobbyBase = 0x0186000000000000;

        private sealed class Lobby
        {
            public ulong Owner;
            public bool Public;
            public int Max;
            public readonly List<ulong> Members = new List<ulong>();
            public readonly Dictionary<string, string> Data = new Dictionary<string, string>();
        }

        // Each lobby as this process last saw it; the pump reads them again.
        private static readonly Dictionary<ulong, Lobby> known = new Dictionary<ulong, Lobby>();
        private static readonly List<KeyValuePair<string, string>> filters = new List<KeyValuePair<string, string>>();
        // Each player's last search result.
        private static readonly Dictionary<ulong, List<ulong>> found = new Dictionary<ulong, List<ulong>>();
        // The lobbies each player is in, left when the program ends (as Steam does when the game closes).
        private static readonly HashSet<(ulong, ulong)> joined = new HashSet<(ulong, ulong)>();
        private static bool leaveOnExit;

        public static SteamAPICall_t CreateLobby(ELobbyType eLobbyType, int cMaxMembers)
        {
            ulong me = SteamClient.Me;
            return SteamClient.Start(() =>
            {
                ulong id = 0;
                SteamClient.Locked(() =>
                {
                    id = LobbyBase + (ulong)(DateTime.UtcNow.Ticks / TimeSpan.TicksPerMicrosecond % 0x1000000000000);
                    while (File.Exists(PathOf(id)))
                    {
                        id++;
                    }
                    Lobby lobby = new Lobby { Owner = me, Public = eLobbyType == ELobbyType.k_ELobbyTypePublic, Max = cMaxMembers };
                    lobby.Members.Add(me);
                    Write(id, lobby);
                });
                Joined(id, me);
                // Only the LobbyCreated_t result comes back; Steam also sends LobbyEnter_t and
                // LobbyDataUpdate_t callbacks when a lobby is created.
                return new LobbyCreated_t { m_eResult = EResult.k_EResultOK, m_ulSteamIDLobby = id };
            });
        }

        // Fails when the lobby is gone or full.
        public static SteamAPICall_t JoinLobby(CSteamID steamIDLobby)
        {
            ulong me = SteamClient.Me;
            ulong id = steamIDLobby.m_SteamID;
            return SteamClient.Start(() =>
            {
                EChatRoomEnterResponse response = EChatRoomEnterResponse.k_EChatRoomEnterResponseDoesntExist;
                SteamClient.Locked(() =>
                {
                    Lobby lobby = Read(id);
                    known[id] = lobby;
                    if (lobby == null)
                    {
                        return;
                    }
                    if (!lobby.Members.Contains(me))
                    {
                        if (lobby.Members.Count >= lobby.Max)
                        {
                            response = EChatRoomEnterResponse.k_EChatRoomEnterResponseFull;
                            return;
                        }
                        lobby.Members.Add(me);
                        Write(id, lobby);
                    }
                    response = EChatRoomEnterResponse.k_EChatRoomEnterResponseSuccess;
                });
                if (response == EChatRoomEnterResponse.k_EChatRoomEnterResponseSuccess)
                {
                    Joined(id, me);
                }
                return new LobbyEnter_t { m_ulSteamIDLobby = id, m_EChatRoomEnterResponse = (uint)response };
            });
        }

        // The owner leaving hands the lobby to the next member; the last one leaving ends it.
        public static void LeaveLobby(CSteamID steamIDLobby)
        {
            Leave(steamIDLobby.m_SteamID, SteamClient.Me);
        }

        // Only the owner sets lobby data.
        public static bool SetLobbyData(CSteamID steamIDLobby, string pchKey, string pchValue)
        {
            ulong me = SteamClient.Me;
            ulong id = steamIDLobby.m_SteamID;
            bool set = false;
            try
            {
                SteamClient.Locked(() =>
                {
                    Lobby lobby = Read(id);
                    known[id] = lobby;
                    if (lobby != null && lobby.Owner == me)
                    {
                        lobby.Data[pchKey] = pchValue;
                        Write(id, lobby);
                        set = true;
                    }
                });
            }
            catch (IOException)
            {
            }
            return set;
        }

        // A condition for the next RequestLobbyList.
        public static void AddRequestLobbyListStringFilter(string pchKeyToMatch, string pchValueToMatch, ELobbyComparison eComparisonType)
        {
            // eComparisonType is ignored, so every filter needs an exact match, whereas Steam also
            // offers not-equal and other comparisons.
            filters.Add(new KeyValuePair<string, string>(pchKeyToMatch, pchValueToMatch));
        }

        // The public lobbies with a free place whose data match the filters, oldest first.
        public static SteamAPICall_t RequestLobbyList()
        {
            ulong me = SteamClient.Me;
            KeyValuePair<string, string>[] wanted = filters.ToArray();
            filters.Clear();
            return SteamClient.Start(() =>
            {
                List<ulong> matching = new List<ulong>();
                string folder = SteamClient.Shared("lobbies");
                string[] files = Directory.Exists(folder) ? Directory.GetFiles(folder, "*.txt") : new string[0];
                foreach (string file in files)
                {
                    Lobby lobby = ulong.TryParse(Path.GetFileNameWithoutExtension(file), out ulong id) ? Read(id) : null;
                    if (lobby == null || !lobby.Public || lobby.Members.Count >= lobby.Max)
                    {
                        continue;
                    }
                    bool match = true;
                    foreach (KeyValuePair<string, string> filter in wanted)
                    {
                        match &= lobby.Data.TryGetValue(filter.Key, out string value) && value == filter.Value;
                    }
                    if (match)
                    {
                        known[id] = lobby;
                        matching.Add(id);
                    }
                }
                matching.Sort();
                found[me] = matching;
                return new LobbyMatchList_t { m_nLobbiesMatching = (uint)matching.Count };
            });
        }

        public static CSteamID GetLobbyByIndex(int iLobby)
        {
            List<ulong> list;
            if (found.TryGetValue(SteamClient.Me, out list) && iLobby >= 0 && iLobby < list.Count)
            {
                return new CSteamID(list[iLobby]);
            }
            return CSteamID.Nil;
        }

        public static int GetNumLobbyMembers(CSteamID steamIDLobby)
        {
            Lobby lobby = Get(steamIDLobby.m_SteamID);
            return lobby == null ? 0 : lobby.Members.Count;
        }

        public static CSteamID GetLobbyMemberByIndex(CSteamID steamIDLobby, int iMember)
        {
            // Steam gives members only to a user who is in the lobby; this stub gives them for any
            // lobby file it can read.
            Lobby lobby = Get(steamIDLobby.m_SteamID);
            if (lobby == null || iMember < 0 || iMember >= lobby.Members.Count)
            {
                return CSteamID.Nil;
            }
            return new CSteamID(lobby.Members[iMember]);
        }

        public static CSteamID GetLobbyOwner(CSteamID steamIDLobby)
        {
            Lobby lobby = Get(steamIDLobby.m_SteamID);
            return lobby == null ? CSteamID.Nil : new CSteamID(lobby.Owner);
        }

        // From the pump: what the other processes have changed in the lobbies seen.
        internal static void Refresh()
        {
            // Changes are taken in silently: unlike Steam, no LobbyDataUpdate_t or
            // LobbyChatUpdate_t callback is posted.
            foreach (ulong id in new List<ulong>(known.Keys))
            {
                Lobby lobby = Read(id);
                if (lobby == null)
                {
                    known.Remove(id);
                }
                else
                {
                    known[id] = lobby;
                }
            }
        }

        private static void Leave(ulong id, ulong user)
        {
            joined.Remove((id, user));
            try
            {
                SteamClient.Locked(() =>
                {
                    Lobby lobby = Read(id);
                    known[id] = lobby;
                    if (lobby == null || !lobby.Members.Remove(user))
                    {
                        return;
                    }
                    if (lobby.Members.Count == 0)
                    {
                        lobby = null;
                    }
                    else if (lobby.Owner == user)
                    {
                        lobby.Owner = lobby.Members[0];
                    }
                    Write(id, lobby);
                });
            }
            catch (IOException)
            {
            }
        }

        private static void Joined(ulong id, ulong user)
        {
            joined.Add((id, user));
            if (!leaveOnExit)
            {
                leaveOnExit = true;
                AppDomain.CurrentDomain.ProcessExit += (sender, e) =>
                {
                    foreach ((ulong lobby, ulong member) in new List<(ulong, ulong)>(joined))
                    {
                        Leave(lobby, member);
                    }
                };
            }
        }

        private static Lobby Get(ulong id)
        {
            if (!known.TryGetValue(id, out Lobby lobby))
            {
                lobby = Read(id);
                if (lobby != null)
                {
                    known[id] = lobby;
                }
            }
            return lobby;
        }

        private static string PathOf(ulong id)
        {
            return SteamClient.Shared(Path.Combine("lobbies", id + ".txt"));
        }

        // A lobby file: "owner ID", "type public|private", "max N", a "member ID" line each, a "data KEY VALUE" line each.
        private static Lobby Read(ulong id)
        {
            string[] lines = SteamClient.ReadLines(PathOf(id));
            if (lines == null)
            {
                return null;
            }
            Lobby lobby = new Lobby();
            foreach (string line in lines)
            {
                string[] words = line.Split(' ', 3);
                switch (words[0])
                {
                    case "owner":
                        lobby.Owner = ulong.Parse(words[1]);
                        break;
                    case "type":
                        lobby.Public = words[1] == "public";
                        break;
                    case "max":
                        lobby.Max = int.Parse(words[1]);
                        break;
                    case "member":
                        lobby.Members.Add(ulong.Parse(words[1]));
                        break;
                    case "data":
                        lobby.Data[words[1]] = words.Length > 2 ? words[2] : "";
                        break;
                }
            }
            return lobby;
        }

        // Null removes the lobby, and the invites to it.
        private static void Write(ulong id, Lobby lobby)
        {
            known[id] = lobby;
            if (lobby == null)
            {
                File.Delete(PathOf(id));
                SteamFriends.RemoveInvites(id);
                return;
            }
            StringBuilder text = new StringBuilder();
            text.Append("owner ").Append(lobby.Owner).Append('\n');
            text.Append("type ").Append(lobby.Public ? "public" : "private").Append('\n');
            text.Append("max ").Append(lobby.Max).Append('\n');
            foreach (ulong member in lobby.Members)
            {
                text.Append("member ").Append(member).Append('\n');
            }
            foreach (KeyValuePair<string, string> data in lobby.Data)
            {
                text.Append("data ").Append(data.Key).Append(' ').Append(data.Value).Append('\n');
            }
            SteamClient.WriteAtomic(PathOf(id), Encoding.UTF8.GetBytes(text.ToString()));
        }
    }
}
