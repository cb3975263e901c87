/*
 * Holds the relative path of the contacts endpoint as a shared read-only static string.
 */
namespace Valnetor.PCsKeeper.Entity
{
    public static class AcsApiAddress
    {
      
        /// <summary>
        ///联系人
        /// </summary>
        public static readonly string GetContacts = "/api/ACS/Right/V1/ContactsNew";
      
    }
}
