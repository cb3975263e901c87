/*
 * Returns organisation contacts from the local store, either as a whole list, filtered by keyword,
 * or under a parent id. When the store is empty, the whole-list call syncs from the server once
 * per session, and ResetOrg always syncs. Both of these set Config.IsOrgError when the result is
 * empty.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Valnetor.PCsKeeper.Entity.API.Response;
using Valnetor.PCsKeeper.Entity.DTO;

namespace Valnetor.PCsKeeper.Logic.Organization
{
    public class OrgUser
    {
        public List<IMContactsDTO> GetOrg(string strKeyWord)
        {
            var contacts = new DataOperation.DataLogic.IMContactLogic().SearchIMContact(strKeyWord);
            return contacts;
        }
        public List<IMContactsDTO> GetOrg()
        {
            var contacts = new DataOperation.DataLogic.IMContactLogic().GetOrg();
            // IsLoadOrg is set before syncing, so an empty store is fetched at most once even if
            // that sync fails. Later calls return the empty local list.
            if(contacts.Count <= 0 && !GlobaVariable.IsLoadOrg)
            {
                GlobaVariable.IsLoadOrg = true;
                //从服务器获取通讯录也就是组织架构json数据
                var contactBiz = new IM.ContactsBiz();
                var apiResult = contactBiz.SyncContactsToLocal(Config.AppStartInfo.SsoToken, Config.AppStartInfo.UserId);
                // Status 0 is treated as failure: the error tip is shown and the empty list is
                // kept.
                if (apiResult.Status == 0)
                {
                    Mail.Main_Load.ErrorTip(ErrorEnum.GetOrgError);
                }
                else{
                    contacts = new DataOperation.DataLogic.IMContactLogic().GetOrg();
                }
            }
            //设mian_load的variable的isOrgError值
            Config.IsOrgError = contacts.Count <= 0 ? true : false;
            return contacts;
        }
        public List<IMContactsDTO> ResetOrg()
        {
            // Starts empty, so a failed sync returns an empty list and sets IsOrgError. Unlike
            // GetOrg, this always calls the server.
            List<IMContactsDTO> contacts = new List<IMContactsDTO>();
                GlobaVariable.IsLoadOrg = true;
                //从服务器获取通讯录也就是组织架构json数据
                var contactBiz = new IM.ContactsBiz();
                var apiResult = contactBiz.SyncContactsToLocal(Config.AppStartInfo.SsoToken, Config.AppStartInfo.UserId);
                if (apiResult.Status == 0)
                {
                    Mail.Main_Load.ErrorTip(ErrorEnum.GetOrgError);
                }
                else
                {
                    contacts = new DataOperation.DataLogic.IMContactLogic().GetOrg();
                }
            //设mian_load的variable的isOrgError值
            Config.IsOrgError = contacts.Count <= 0 ? true : false;
            return contacts;
        }
        public List<ApiContact> UserList(string pId, string keyword = null)
        {
            return new DataOperation.DataLogic.IMContactLogic().UserList(pId, keyword);
        }
    }
}
