/*
 * Reports whether any network connection is up, through NetworkInterface.GetIsNetworkAvailable.
 */
using System.Net.NetworkInformation;

namespace Valnetor.PCsKeeper.Update.Public
{
    public static class ComputerInfo
    {
        public static bool GetNetworkIsAvailable()
        {
            return NetworkInterface.GetIsNetworkAvailable();
        }
    }
}
