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
                // Played in the background: Mono's player never returns on a machine without a sound card.
                new SoundPlayer(path).Play();
            }
            catch (Exception ex)
            {
                ErrorHelper.WriteLog(ErrorHelper.GetExceptionMsg(ex, "playsound " + path));
            }
        }
    }
}
