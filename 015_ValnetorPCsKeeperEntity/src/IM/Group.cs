/*
 * One group with its owner, avatar, member count, creation time and optional member lists. Public
 * members are serialized unless they are marked JsonIgnore.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
namespace Valnetor.PCsKeeper.Entity.Im
{
    [JsonObject(MemberSerialization.OptOut)]
    public class Group
    {
        /// <summary>
        /// 组Id
        /// </summary>
        public string GroupId { get; set; }
       
        public string Type { get; set; }

        public string Name { get; set; }

        public string Owner_Account { get; set; }
       
        public string FaceUrl { get; set; }

        /// <summary>
        /// LocalUrl is excluded from JSON, so it must be set in code after deserializing.
        /// </summary>
        [JsonIgnore]//本地图片缓存信息从数据缓存读取
        public string LocalUrl { get; set; }
      
        /// <summary>
        /// MemberNum is a separate count; nothing in this class ties it to GroupMemberIds or
        /// MemberList, both of which start null.
        /// </summary>
        public int MemberNum { get; set; }
       
        /// <summary>
        /// Defaults to DateTime.MinValue when the source gives no value.
        /// </summary>
        public DateTime CreateTime { get; set; }
        /// <summary>
        /// 群成员
        /// </summary>
        public List<String> GroupMemberIds { get; set; }
        /// <summary>
        /// 群成员信息
        /// </summary>
        public List<GroupMember> MemberList { get; set; }


    }
}
