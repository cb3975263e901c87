/*
 * Holds the relative path for fetching group members as a const, unlike the static readonly paths
 * in the other address classes.
 */
namespace Valnetor.PCsKeeper.Entity
{
    public static class WebAPiUrl
    {
        public const string GetUserList = @"openInterface/v1/groupMember";
    }
}
