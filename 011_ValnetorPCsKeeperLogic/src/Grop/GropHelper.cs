/*
 * Finds a group by id: local data first, and the web API when nothing is stored locally. A
 * response whose Status is 0 leaves the result null.
 */
using Valnetor.PCsKeeper.Entity;
using Valnetor.PCsKeeper.Entity.API.Response;
using Valnetor.PCsKeeper.Logic.DataBase;
using Valnetor.PCsKeeper.Logic.IM;

namespace Valnetor.PCsKeeper.Logic.Grop
{
    public class GropHelper
    {
        //根据查找群的信息id
        public static ApiGroup GetGropUser(string groupId)
        {
            GroupBiz groupBiz = new GroupBiz();
            //信息
            ApiGroup group = groupBiz.GetGroup(groupId);
            if (group == null)
            {
                //网络查找群信息
                var rs = groupBiz.GetGroupMemberByApi(groupId, Config.ApiLoginInfo.uid);
                if (rs.Status != 0)
                {
                    group = rs.Data;
                }

            }
            return group;
        }
    }
}
