// Stand-in for Steamworks.NET's SteamFriends: players' names and avatars, and lobby invites as files in the shared folder.
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

namespace Steamworks
{
    public static class SteamFriends
    {
        // Each player's avatar image handle, given out from 1 on.
        private static readonly Dictionary<ulong, int> avatars = new Dictionary<ulong, int>();
        // The invites each player has had.
        private static readonly Dictionary<ulong, HashSet<string>> invitesSeen = new Dictionary<ulong, HashSet<string>>();

        public static string GetPersonaName()
        {
            return NameOf(SteamClient.Me);
        }

        public static string GetFriendPersonaName(CSteamID steamIDFriend)
        {
            return NameOf(steamIDFriend.m_SteamID);
        }

        public static string GetPlayerNickname(CSteamID steamIDPlayer)
        {
            return NameOf(steamIDPlayer.m_SteamID);
        }

        // Every avatar is at hand at once (so no AvatarImageLoaded_t follows); 0 for no one.
        public static int GetLargeFriendAvatar(CSteamID steamIDFriend)
        {
            if (steamIDFriend == CSteamID.Nil)
            {
                return 0;
            }
            if (!avatars.TryGetValue(steamIDFriend.m_SteamID, out int image))
            {
                image = avatars.Count + 1;
                avatars[steamIDFriend.m_SteamID] = image;
            }
            return image;
        }

        // In place of the overlay's friend list: every other player on this machine receives the invite (GameLobbyJoinRequested_t).
        public static void ActivateGameOverlayInviteDialog(CSteamID steamIDLobby)
        {
            string name = SteamClient.Stamp() + "-" + SteamClient.Me + "-" + steamIDLobby + ".txt";
            try
            {
                SteamClient.WriteAtomic(Path.Combine(SteamClient.Shared("invites"), name), new byte[0]);
            }
            catch (Exception e) when (e is IOException || e is UnauthorizedAccessException)
            {
                return;
            }
            Engine.Print("[steam] invite " + steamIDLobby);
        }

        internal static bool IsImage(int image)
        {
            return image > 0 && image <= avatars.Count;
        }

        // From the pump: each invite from another player, made since this client started, is received once.
        internal static void ReceiveInvites(ulong user)
        {
            if (!invitesSeen.TryGetValue(user, out HashSet<string> seen))
            {
                seen = new HashSet<string>();
                invitesSeen[user] = seen;
            }
            foreach (string[] name in SteamClient.List(SteamClient.Shared("invites"), "*.txt"))
            {
                if (name.Length == 4 && !SteamClient.IsOld(name) && name[2] != user.ToString() && seen.Add(string.Join("-", name)))
                {
                    SteamClient.Post(new GameLobbyJoinRequested_t { m_steamIDLobby = new CSteamID(ulong.Parse(name[3])) });
                }
            }
        }

        // The invites to a lobby go with it; invite files are named TICKS-COUNT-SENDER-LOBBY.txt.
        internal static void RemoveInvites(ulong lobby)
        {
            foreach (string[] name in SteamClient.List(SteamClient.Shared("invites"), "*-" + lobby + ".txt"))
            {
                File.Delete(Path.Combine(SteamClient.Shared("invites"), string.Join("-", name) + ".txt"));
            }
        }

        private static string NameOf(ulong id)
        {
            return "Player " + id;
        }
    }
}
