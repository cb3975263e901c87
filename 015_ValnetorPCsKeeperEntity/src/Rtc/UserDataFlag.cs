/*
 * Tags user data as belonging to the pusher (0) or the player (1).
 */
namespace Valnetor.PCsKeeper.Entity.Rtc
{
    public enum UserDataFlag
    {
        PusherFlag,
        PlayerFlag,
    }
}
