/*
 * One person under an org node, with JSON names in lower camel case. ContactsItem builds these
 * from Contacts rows, copying id, name, avatar, local avatar path, company, position, staff
 * number, PowerPackage and Sort.
 */
using Newtonsoft.Json;
using System;

namespace Valnetor.PCsKeeper.Entity.AcsContacts
{
    /// <summary>
    /// Binary serialization covers all its auto-property fields, FkDepartId included.
    /// </summary>
    [Serializable]
    public class ContactsUser
    {
        /// <summary>
        /// userId
        /// </summary>
        [JsonProperty("userId")]
        public string UserId { get; set; }

        /// <summary>
        /// userName
        /// </summary>
        [JsonProperty("userName")]
        public string UserName { get; set; }

        /// <summary>
        /// number
        /// </summary>
        [JsonProperty("number")]
        public string Number { get; set; }

        /// <summary>
        /// positionId
        /// </summary>
        [JsonProperty("positionId")]
        public string PositionId { get; set; }

        /// <summary>
        /// positionName
        /// </summary>
        [JsonProperty("positionName")]
        public string PositionName { get; set; }

        /// <summary>
        /// powerPackage
        /// </summary>
        [JsonProperty("powerPackage")]
        public string PowerPackage { get; set; }

        /// <summary>
        /// company
        /// </summary>
        [JsonProperty("company")]
        public string Company { get; set; }

        /// <summary>
        /// userPir
        /// </summary>
        [JsonProperty("userPir")]
        public string UserPir { get; set; }

        /// <summary>
        /// localPir
        /// </summary>
        [JsonProperty("localPir")]
        public string LocalPir { get; set; }

        /// <summary>
        /// When ContactsItem builds a user, Sort comes from Contacts.Sort, so an unset order
        /// arrives as int.MaxValue; a value read from JSON is kept as given. That build never sets
        /// FkDepartId, which stays null.
        /// </summary>
        [JsonProperty("sort")]
        public int Sort { get; set; }

        /// <summary>
        /// fkDepartId
        /// </summary>
        [JsonProperty("fkDepartId")]
        public string FkDepartId { get; set; }
    }
}
