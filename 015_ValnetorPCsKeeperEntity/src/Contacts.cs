/*
 * Flat record for one node of the contacts tree, either a person or an org unit. ContactsItem
 * turns a list of these into a nested tree. All string fields default to empty, never null.
 */
using System;

namespace Valnetor.PCsKeeper.Entity
{
    /// <summary>
    /// 联系人实体
    /// </summary>
    [Serializable]
    public class Contacts
    {
        public string UserId { get; set; } = string.Empty;
        public string UserName { get; set; } = string.Empty;
        public string EnName { get; set; } = string.Empty;
        public string Number { get; set; } = string.Empty;
        public string UserPir { get; set; } = string.Empty;
        /// <summary>
        /// Holds the UserId of the parent org node; ContactsItem matches it against an org node's
        /// Id.
        /// </summary>
        public string Pid { get; set; } = string.Empty;
        /// <summary>
        /// ContactsItem tests this for "User" or "Org" to tell people from units.
        /// </summary>
        public string Col { get; set; } = string.Empty;
        public string PositionId { get; set; }=string.Empty;
        public string PositionName { get; set; } = string.Empty;
        public string LocalUrl { get; set; } = string.Empty;
        public string PowerPackage { get; set; } = string.Empty;
        public string Company { get; set; } = string.Empty;
        public string Phone { get; set; } = string.Empty;



        public int Sort
        {
            // A zero order reads back as int.MaxValue, so it leads any descending sort. For
            // example, values 0, 3 and 5 order as 0 (read as MaxValue), then 5, then 3.
            get { return _sort == 0 ? int.MaxValue : _sort; }
            set { _sort = value; }
        }
      
        /// <summary>
        /// ContactsItem treats any nonzero value as true.
        /// </summary>
        public int IsRight { get; set; }
        public int CompType { get; set; }
        public int Lv { get; set; }

        private int _sort = 0;

    
    }
}
