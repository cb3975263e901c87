/*
 * Plain holder for a user's nickname and ID; the empty constructor leaves both null.
 */
namespace Valnetor.PCsKeeper.Update.Entity
{
    public class UserInfoModel
    {
        public string Nickname
        {
            get;
            set;
        }

        public string UserID
        {
            get;
            set;
        }

        public UserInfoModel()
        {
        }
    }
}
