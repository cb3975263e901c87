/*
 * Holds the top-level ContactsItem nodes in Data, which is null until set.
 */
namespace Valnetor.PCsKeeper.Entity.AcsContacts
{
    public class ContactsResult
    {
        public ContactsItem[] Data { get; set; }
    }
}
