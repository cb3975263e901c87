/*
 * Node of the org chart: one unit with its users and child units, each list ordered by Sort, and
 * JSON names in lower camel case. The copy constructor builds a whole subtree from the flat
 * Contacts list. It links children to this node by Pid and tells people from units by Col. It then
 * recurses into every child unit.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Valnetor.PCsKeeper.Entity.AcsContacts
{
    /// <summary>
    /// 组织架构信息
    /// </summary>
    [Serializable]
    public class ContactsItem
    {
        /// <summary>
        /// id
        /// </summary>
        [JsonProperty("id")]
        public string Id { get; set; }

        /// <summary>
        /// name
        /// </summary>
        [JsonProperty("name")]
        public string Name { get; set; }
        /// <summary>
        /// enName
        /// </summary>
        [JsonProperty("enName")]
        public string EnName { get; set; }

        /// <summary>
        /// sort
        /// </summary>
        [JsonProperty("sort")]
        public int Sort { get; set; }

        /// <summary>
        ///userList 用户列表 组织架构下的人员
        /// </summary>
        [JsonProperty("userList")]
        public ContactsUser[] UserList { get; set; }

        /// <summary>
        /// isRight
        /// </summary>
        [JsonProperty("isRight")]
        public bool IsRight { get; set; }
        
        /// <summary>
        /// compType
        /// </summary>
        [JsonProperty("compType")]
        public int CompType { get; set; }

        /// <summary>
        /// childList 组织架构信息
        /// </summary>
        [JsonProperty("childList")]
        public ContactsItem[] ChildList { get; set; }


        /// <summary>
        /// Used by the recursive build below; leaves every member at its default.
        /// </summary>
        public ContactsItem()
        {
        }

        //转换成委托列表实体
        public ContactsItem(ContactsItem item, List<Contacts> data)
        {

            // Only the scalar fields are copied from item; both lists are rebuilt from data, and
            // any lists item already has are ignored.
            Id = item.Id;
            Name = item.Name;
            EnName = item.EnName;
            Sort = item.Sort;
            IsRight = item.IsRight;
            CompType = item.CompType;

            // Takes the rows whose Pid equals this node's Id and whose Col is "User", highest Sort
            // first. A zero Sort reads as int.MaxValue, so values 2, 0 and 7 order as 0, 7, 2, and
            // that MaxValue is copied into the user. LocalUrl becomes LocalPir.
            UserList = data.Where(a => item.Id == a.Pid && a.Col == "User").OrderByDescending(a=>a.Sort).Select(a => new ContactsUser
            {
                UserId = a.UserId,
                UserName = a.UserName,
                UserPir = a.UserPir,
                LocalPir = a.LocalUrl,
                Company = a.Company,
                PositionId = a.PositionId,
                PositionName = a.PositionName,
                Number = a.Number,
                PowerPackage = a.PowerPackage,
                Sort = a.Sort
            }).ToArray();
            // Each "Org" row becomes a node, with UserId as Id and UserName as Name and a nonzero
            // IsRight read as true. That node is then expanded by the same constructor over the
            // whole list. Each level scans all of data, and the Pid links must form a tree,
            // because a loop would recurse until the stack overflows.
            ChildList = data.Where(a => a.Pid == item.Id && a.Col == "Org").OrderByDescending(a=>a.Sort).Select(a => new ContactsItem(new ContactsItem()
            {
                Id = a.UserId,
                Name = a.UserName,
                EnName = a.EnName,
                Sort = a.Sort,
                IsRight = a.IsRight != 0,
                CompType = a.CompType
            }, data)).ToArray();


        }

    }
}
