/*
 * Defines plain data shapes for API replies and user tokens: ApiResult carries a status code and
 * message, ApiResult<T> adds a typed payload, and ApiToken holds a user's identity, organisation
 * and department fields.
 */
namespace Valnetor.PCsKeeper.UpdateService.Logic
{
    public class ApiResult
    {
        /// <summary>
        /// Status starts at 0 whenever a result is built, so a reply whose status is never set
        /// reads as 0.
        /// </summary>
        public ApiResult()
        {
            this.Status = 0;
        }

        public int Status { get; set; }

        public string Message { get; set; }
    }

    public class ApiResult<T> : ApiResult
    {
        public T Data { get; set; }
    }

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

        public string UserPir { get; set; }

        public string Number { get; set; }

        public string Watermark { get; set; }
    }
}
