/*
 * Machine state the client checks: network up, and the reminder sound.
 */
using System;
using System.Media;
using System.Net.NetworkInformation;

namespace Valnetor.PCsKeeper.Public
{
    public static class ComputerInfo
    {
        public static bool GetNetworkIsAvailable()
        {
            return NetworkInterface.GetIsNetworkAvailable();
        }

        public static void playsound(string path)
        {
            try
            {
                using (var player = new SoundPlayer(path)) player.PlaySync();
            }
            catch (Exception ex)
            {
                ErrorHelper.WriteLog(ErrorHelper.GetExceptionMsg(ex, "playsound " + path));
            }
        }
    }
}
