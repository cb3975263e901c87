/*
 * Holds the post and phone labels for the user detail card.
 */
namespace Valnetor.PCsKeeper.Language.Controls
{
    /// <summary>
    /// 详细信息
    /// </summary>
    public class UserCard
    {
        public string PostTitle { get; set; }
        public string TelTitle { get; set; }
    }
}
