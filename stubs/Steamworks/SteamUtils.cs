// Stand-in for Steamworks.NET's SteamUtils: the app id, API-call results handed back into the caller's buffer, avatar images (blank).
using System;
using System.Runtime.InteropServices;

namespace Steamworks
{
    public static class SteamUtils
    {
        private const int ImageSide = 32;

        public static AppId_t GetAppID()
        {
            return new AppId_t(SteamClient.AppId);
        }

        public static bool IsAPICallCompleted(SteamAPICall_t hSteamAPICall, out bool pbFailed)
        {
            return SteamClient.Result(hSteamAPICall, out _, out pbFailed);
        }

        // Writes the result struct into the buffer; false while the call runs, or when the buffer or the expected callback is not the result's.
        public static bool GetAPICallResult(SteamAPICall_t hSteamAPICall, IntPtr pCallback, int cubCallback, int iCallbackExpected, out bool pbFailed)
        {
            if (!SteamClient.Result(hSteamAPICall, out object result, out pbFailed))
            {
                return false;
            }
            if (!pbFailed)
            {
                int id = (int)result.GetType().GetField("k_iCallback").GetValue(null);
                if (id != iCallbackExpected || cubCallback < Marshal.SizeOf(result.GetType()))
                {
                    pbFailed = true;
                    return false;
                }
                Marshal.StructureToPtr(result, pCallback, false);
            }
            SteamClient.TakeResult(hSteamAPICall, out result, out pbFailed);
            return true;
        }

        public static bool GetImageSize(int iImage, out uint pnWidth, out uint pnHeight)
        {
            bool known = SteamFriends.IsImage(iImage);
            pnWidth = known ? (uint)ImageSide : 0;
            pnHeight = pnWidth;
            return known;
        }

        // A white image, RGBA, 4 bytes a pixel.
        public static bool GetImageRGBA(int iImage, byte[] pubDest, int nDestBufferSize)
        {
            int size = ImageSide * ImageSide * 4;
            if (!SteamFriends.IsImage(iImage) || pubDest == null || nDestBufferSize < size || pubDest.Length < size)
            {
                return false;
            }
            for (int i = 0; i < size; i++)
            {
                pubDest[i] = 255;
            }
            return true;
        }
    }
}
