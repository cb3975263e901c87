using Valnetor.PCsKeeper.DataOperation.DataLogic;

namespace Valnetor.PCsKeeper.Logic.DataBase
{
    /// <summary>
    /// 数据库操作
    /// </summary>
    public class DataBase
    {
        /// <summary>
        /// 数据库初始化
        /// </summary>
        public static void Init()
        {
            //打开数据库
            InitDatabaseLogic.Init(Config.ApiLoginInfo.uid, Config.UserCachePath);
        }
    }
}
