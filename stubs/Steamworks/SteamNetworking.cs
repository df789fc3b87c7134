// Stand-in for Steamworks.NET's SteamNetworking: P2P packets, each a file in the receiver's inbox in the shared folder.
using System;
using System.Collections.Generic;
using System.IO;

namespace Steamworks
{
    public static class SteamNetworking
    {
        private sealed class Packet
        {
            public ulong From;
            public int Channel;
            public byte[] Data;
        }

        // Each player's packets taken from the inbox and not read yet, in the order sent.
        private static readonly Dictionary<ulong, List<Packet>> received = new Dictionary<ulong, List<Packet>>();
        // (player, remote): the player reads the remote's packets; until then they wait.
        private static readonly HashSet<(ulong, ulong)> accepted = new HashSet<(ulong, ulong)>();

        // Sending to someone also accepts their packets, as Steam does.
        public static bool SendP2PPacket(CSteamID steamIDRemote, byte[] pubData, uint cubData, EP2PSend eP2PSendType, int nChannel = 0)
        {
            if (steamIDRemote == CSteamID.Nil || pubData == null || cubData > pubData.Length)
            {
                return false;
            }
            ulong me = SteamClient.Me;
            accepted.Add((me, steamIDRemote.m_SteamID));
            byte[] data = new byte[cubData];
            Array.Copy(pubData, data, cubData);
            string name = SteamClient.Stamp() + "-" + me + "-" + nChannel + ".bin";
            try
            {
                SteamClient.WriteAtomic(Path.Combine(InboxOf(steamIDRemote.m_SteamID), name), data);
            }
            catch (Exception e) when (e is IOException || e is UnauthorizedAccessException)
            {
                return false;
            }
            return true;
        }

        public static bool AcceptP2PSessionWithUser(CSteamID steamIDRemote)
        {
            accepted.Add((SteamClient.Me, steamIDRemote.m_SteamID));
            return true;
        }

        public static bool IsP2PPacketAvailable(out uint pcubMsgSize, int nChannel = 0)
        {
            Receive(SteamClient.Me);
            Packet packet = Next(nChannel);
            pcubMsgSize = packet == null ? 0 : (uint)packet.Data.Length;
            return packet != null;
        }

        public static bool ReadP2PPacket(byte[] pubDest, uint cubDest, out uint pcubMsgSize, out CSteamID psteamIDRemote, int nChannel = 0)
        {
            Packet packet = Next(nChannel);
            pcubMsgSize = 0;
            psteamIDRemote = CSteamID.Nil;
            if (packet == null)
            {
                return false;
            }
            received[SteamClient.Me].Remove(packet);
            pcubMsgSize = (uint)Math.Min(packet.Data.Length, Math.Min(cubDest, pubDest.Length));
            Array.Copy(packet.Data, pubDest, pcubMsgSize);
            psteamIDRemote = new CSteamID(packet.From);
            return true;
        }

        // Takes the player's new packets out of the inbox; a sender not accepted yet asks for a session (P2PSessionRequest_t).
        internal static void Receive(ulong user)
        {
            if (!received.TryGetValue(user, out List<Packet> packets))
            {
                packets = new List<Packet>();
                received[user] = packets;
            }
            string inbox = InboxOf(user);
            HashSet<ulong> asking = new HashSet<ulong>();
            foreach (string[] name in SteamClient.List(inbox, "*.bin"))
            {
                string file = Path.Combine(inbox, string.Join("-", name) + ".bin");
                byte[] data;
                try
                {
                    data = File.ReadAllBytes(file);
                    File.Delete(file);
                }
                catch (IOException)
                {
                    continue;
                }
                if (SteamClient.IsOld(name) || name.Length != 4)
                {
                    continue;
                }
                Packet packet = new Packet { From = ulong.Parse(name[2]), Channel = int.Parse(name[3]), Data = data };
                packets.Add(packet);
                if (!accepted.Contains((user, packet.From)) && asking.Add(packet.From))
                {
                    SteamClient.Post(new P2PSessionRequest_t { m_steamIDRemote = new CSteamID(packet.From) });
                }
            }
        }

        // The first packet on the channel from an accepted sender.
        private static Packet Next(int channel)
        {
            ulong me = SteamClient.Me;
            if (received.TryGetValue(me, out List<Packet> packets))
            {
                foreach (Packet packet in packets)
                {
                    if (packet.Channel == channel && accepted.Contains((me, packet.From)))
                    {
                        return packet;
                    }
                }
            }
            return null;
        }

        // A player's inbox: one file a packet, named TICKS-COUNT-SENDER-CHANNEL.bin.
        private static string InboxOf(ulong user)
        {
            return SteamClient.Shared(Path.Combine("p2p", user.ToString()));
        }
    }
}
