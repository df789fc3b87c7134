// Stand-in for Steamworks.NET: the Steam client behind the API (who is logged in, the shared folder, asynchronous calls, queued callbacks and the pump).
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;

namespace Steamworks
{
    internal static class SteamClient
    {
        // Steamworks' test app.
        public const uint AppId = 480;

        // The player when no --steam-user is given.
        private const ulong DefaultUser = 1000;

        // When this client started: packets and invites made before it belong to an earlier run.
        public static readonly long StartTicks = DateTime.UtcNow.Ticks;

        private sealed class Call
        {
            public object Result;
            public bool Failed;
            public bool Completed;
        }

        private static readonly Dictionary<ulong, Call> calls = new Dictionary<ulong, Call>();
        private static readonly Dictionary<Type, List<Action<object>>> handlers = new Dictionary<Type, List<Action<object>>>();
        private static readonly List<Func<bool>> awaiting = new List<Func<bool>>();
        private static List<object> queued = new List<object>();
        private static ulong lastCall;
        private static long lastStamp;
        private static int stampCount;

        public static ulong Me
        {
            get { return SteamManager.UserId != 0 ? SteamManager.UserId : DefaultUser; }
        }

        // A path in the folder that the players on this machine share.
        public static string Shared(string path)
        {
            string root = SteamManager.SharedDir ?? Path.Combine(Path.GetTempPath(), "steam-shared");
            return Path.Combine(root, path);
        }

        // Does the work of an API call now; its result is handed out once a pump has run.
        public static SteamAPICall_t Start(Func<object> work)
        {
            Call call = new Call();
            try
            {
                call.Result = work();
            }
            catch (Exception e) when (e is IOException || e is UnauthorizedAccessException)
            {
                call.Failed = true;
            }
            calls[++lastCall] = call;
            return new SteamAPICall_t(lastCall);
        }

        // False while the call runs; an unknown call is failed.
        public static bool Result(SteamAPICall_t handle, out object result, out bool failed)
        {
            result = null;
            failed = true;
            if (!calls.TryGetValue(handle.m_SteamAPICall, out Call call) || !call.Completed)
            {
                failed = call == null;
                return false;
            }
            result = call.Result;
            failed = call.Failed;
            return true;
        }

        // A result is handed out once.
        public static bool TakeResult(SteamAPICall_t handle, out object result, out bool failed)
        {
            bool completed = Result(handle, out result, out failed);
            if (completed)
            {
                calls.Remove(handle.m_SteamAPICall);
            }
            return completed;
        }

        public static void Register(Type type, Action<object> handler)
        {
            if (!handlers.TryGetValue(type, out List<Action<object>> list))
            {
                list = new List<Action<object>>();
                handlers[type] = list;
            }
            list.Add(handler);
        }

        // A CallResult waiting for its call; it answers true when it is done.
        public static void Await(Func<bool> dispatch)
        {
            awaiting.Add(dispatch);
        }

        // A callback for the next pump.
        public static void Post(object callback)
        {
            queued.Add(callback);
        }

        // SteamAPI.RunCallbacks: completes the calls made so far, reads the shared folder, then fires the call results and callbacks.
        public static void Pump()
        {
            foreach (Call call in calls.Values)
            {
                call.Completed = true;
            }
            SteamMatchmaking.Refresh();
            SteamNetworking.Receive(Me);
            SteamFriends.ReceiveInvites(Me);
            foreach (Func<bool> dispatch in awaiting.ToArray())
            {
                if (dispatch())
                {
                    awaiting.Remove(dispatch);
                }
            }
            List<object> now = queued;
            queued = new List<object>();
            foreach (object callback in now)
            {
                if (handlers.TryGetValue(callback.GetType(), out List<Action<object>> list))
                {
                    foreach (Action<object> handler in list.ToArray())
                    {
                        handler(callback);
                    }
                }
            }
        }

        // A file name start that sorts in the order the names were made, across the processes on this machine.
        public static string Stamp()
        {
            lastStamp = Math.Max(lastStamp + 1, DateTime.UtcNow.Ticks);
            stampCount++;
            return lastStamp.ToString("D19") + "-" + stampCount.ToString("D8");
        }

        // The names of a shared folder's files in the order they were made, each split at '-' (the first part is the time made).
        public static List<string[]> List(string folder, string pattern)
        {
            List<string[]> names = new List<string[]>();
            if (Directory.Exists(folder))
            {
                string[] files = Directory.GetFiles(folder, pattern);
                Array.Sort(files, StringComparer.Ordinal);
                foreach (string file in files)
                {
                    names.Add(Path.GetFileNameWithoutExtension(file).Split('-'));
                }
            }
            return names;
        }

        // Made before this client started: left from an earlier run.
        public static bool IsOld(string[] name)
        {
            return !long.TryParse(name[0], out long ticks) || ticks < StartTicks;
        }

        // Writes a whole file at once (a temporary file renamed into place): a reader sees the old file or the new one, never a part.
        public static void WriteAtomic(string path, byte[] data)
        {
            string temp = Shared(Path.Combine("tmp", Guid.NewGuid().ToString("N")));
            Directory.CreateDirectory(Path.GetDirectoryName(temp));
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllBytes(temp, data);
            File.Move(temp, path, true);
        }

        // The lines of a file, or null when it is not there (another process may remove it at any time).
        public static string[] ReadLines(string path)
        {
            try
            {
                return File.Exists(path) ? File.ReadAllLines(path) : null;
            }
            catch (Exception e) when (e is FileNotFoundException || e is DirectoryNotFoundException)
            {
                return null;
            }
        }

        // Runs a change of the shared lobbies holding the shared folder's lock, so that two processes never change them at once.
        public static void Locked(Action change)
        {
            string path = Shared("lock");
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            FileStream held = null;
            for (int tries = 0; held == null; tries++)
            {
                try
                {
                    held = new FileStream(path, FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.None);
                }
                catch (IOException)
                {
                    if (tries > 10000)
                    {
                        throw;
                    }
                    Thread.Sleep(1);
                }
            }
            try
            {
                change();
            }
            finally
            {
                held.Dispose();
            }
        }
    }
}
