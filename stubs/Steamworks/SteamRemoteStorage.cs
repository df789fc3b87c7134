// Stand-in for Steamworks.NET's SteamRemoteStorage: the player's cloud files, kept as files in the player's data folder.
using System;
using System.IO;
using UnityEngine;

namespace Steamworks
{
    public static class SteamRemoteStorage
    {
        private static string GetPath(string pchFile)
        {
            return Path.Combine(Engine.DataDir, "SteamRemoteStorage", pchFile);
        }

        public static bool FileExists(string pchFile)
        {
            return File.Exists(GetPath(pchFile));
        }

        public static int GetFileSize(string pchFile)
        {
            return FileExists(pchFile) ? (int)new FileInfo(GetPath(pchFile)).Length : 0;
        }

        // Returns the number of bytes read: at most cubDataToRead, 0 when there is no such file.
        public static int FileRead(string pchFile, byte[] pvData, int cubDataToRead)
        {
            if (!FileExists(pchFile))
            {
                return 0;
            }
            byte[] data = File.ReadAllBytes(GetPath(pchFile));
            int count = Math.Min(data.Length, cubDataToRead);
            Array.Copy(data, pvData, count);
            return count;
        }

        public static bool FileWrite(string pchFile, byte[] pvData, int cubData)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(GetPath(pchFile)));
            using (FileStream stream = File.Create(GetPath(pchFile)))
            {
                stream.Write(pvData, 0, cubData);
            }
            Engine.Print("[steam] FileWrite " + pchFile);
            return true;
        }

        // False when there was no such file to delete.
        public static bool FileDelete(string pchFile)
        {
            bool exists = FileExists(pchFile);
            if (exists)
            {
                File.Delete(GetPath(pchFile));
            }
            Engine.Print("[steam] FileDelete " + pchFile);
            return exists;
        }
    }
}
