/*
 * Field captions for the user card, job title and mobile phone, set in the constructor.
 */
namespace Valnetor.PCsKeeper.zh_CN.Controls
{
    /// <summary>
    /// 用户名片
    /// </summary>
    public class UserCard
    {
        public string PostTitle { get; set; }
        public string TelTitle { get; set; }

        public UserCard()
        {
            PostTitle = "职务";
            TelTitle = "手机";
        }
    }
}
