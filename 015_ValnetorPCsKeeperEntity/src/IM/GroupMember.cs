/*
 * One member of a group. Each member repeats the group's name, picture and id. Only the group
 * fields, account, name card, join time, role and mute deadline take part in JSON. Name, position,
 * picture, local path, phone and sex are marked JsonIgnore and must be filled in code. JoinTime
 * starts at DateTime.MinValue. ShutUpUntil starts as an empty string, not "0".
 */
using System;
using Newtonsoft.Json;

namespace Valnetor.PCsKeeper.Entity.Im
{
    [JsonObject(MemberSerialization.OptOut)]
    public class GroupMember
    {
        /// <summary>
        /// 群名称
        /// </summary>
        public string GroupName { get; set; } = string.Empty;

        /// <summary>
        /// 群头像
        /// </summary>
        public string GroupPic { get; set; } = string.Empty;

        /// <summary>
        /// 群Id
        /// </summary>
        public string GroupId { get; set; } = string.Empty;

        /// <summary>
        /// 成员账户
        /// </summary>
        public string Member_Account { get; set; } = string.Empty;
        /// <summary>
        /// The attribute applies to MemberName below it even though a doc comment sits in between;
        /// the same holds for the other JsonIgnore lines here.
        /// </summary>
        [JsonIgnore]
        /// <summary>
        /// 成员名称
        /// </summary>
        public string MemberName { get; set; } = string.Empty;
        /// <summary>
        /// PositionName is left out of JSON, so a deserialized member has it empty until set.
        /// </summary>
        [JsonIgnore]
        //更新职务
        public string PositionName { get; set; } = string.Empty;
        [JsonIgnore]
        /// <summary>
        /// 成员头像
        /// </summary>
        public string MemberPic { get; set; } = string.Empty;
        /// <summary>
        /// LocalUrl stays out of JSON like the other display fields.
        /// </summary>
        [JsonIgnore]//本地图片缓存信息从数据缓存读取
        /// <summary>
        /// 成员本地图片地址
        /// </summary>
        public string LocalUrl { get; set; } = string.Empty;


        /// <summary>
        /// Phone is left out of JSON and stays empty until set in code.
        /// </summary>
        [JsonIgnore]
        /// <summary>
        /// 电话
        /// </summary>
        public string Phone { get; set; } = string.Empty;

        /// <summary>
        /// Sex is left out of JSON and stays empty until set in code.
        /// </summary>
        [JsonIgnore]
        /// <summary>
        /// 性别
        /// </summary>
        public string Sex { get; set; } = string.Empty;
        /// <summary>
        /// 群名片
        /// </summary>
        public string NameCard { get; set; } = string.Empty;

        /// <summary>
        /// 加入时间
        /// </summary>
        public DateTime JoinTime { get; set; } = new DateTime(); 
        /// <summary>
        /// 成员角色，创建者为：Owner，管理员为：Admin，群成员为：Member
        /// </summary>
        public string Role { get; set; } = string.Empty;
        /// <summary>
        /// 禁言到指定时间，为0表示未被禁言
        /// </summary>
        public string ShutUpUntil { get; set; } = string.Empty;



    }
}
