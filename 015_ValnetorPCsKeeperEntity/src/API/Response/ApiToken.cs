/*
 * Signed-in user's details: the session Token together with identity, organisation, position and
 * department data, contact fields, employee number and watermark. UserSNo, OrgOnlyCode and DeptId
 * are ints, while PositionOnlyCode and DeptOnlyCode are strings, so any comparison has to keep
 * those types.
 */
namespace Valnetor.PCsKeeper.Entity.API.Response
{
    public class ApiToken
    {
        public int UserSNo { get; set; }
        public string UserId { get; set; }
        public string UserName { get; set; }
        public int Sex { get; set; }
        public string Token { get; set; }
        public string Phone { get; set; }
        public int OrgOnlyCode { get; set; }
        public string OrgName { get; set; }
        public string PositionOnlyCode { get; set; }
        public string Job { get; set; }
        public int DeptId { get; set; }
        public string DeptOnlyCode { get; set; }
        public string DeptName { get; set; }
        public string Email { get; set; }
        /// <summary>
        /// 用户头像的iceimg路径
        /// </summary>
        public string UserPir { get; set; }
        /// <summary>
        /// 用户工号
        /// </summary>
        public string Number { get; set; }
        /// <summary>
        /// 用户水印
        /// </summary>
        public string Watermark { get; set; }
    }
}
