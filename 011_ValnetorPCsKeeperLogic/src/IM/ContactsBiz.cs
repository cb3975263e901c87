/*
 * Keeps the local contact store in step with a remote staff directory and answers user and
 * position lookups, falling back to web calls when the store lacks data. SyncContactsToLocal calls
 * GetAcsContacts, which flattens an organization tree through ToApiContacts and GetContacts into
 * "Org" and "User" rows linked by Pid. It then empties the local table, reuses or downloads each
 * user's photo, reports progress per item and bulk-inserts the rows. SyncContactsToLocalIncrementally instead
 * updates the store incrementally from a different endpoint. The position queries read from
 * IMContactLogic and rewrite UserPir to a cached file path or a default image. GetUserInfoFromApi
 * maps web user records, and the other online lookups go through it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Valnetor.PCsKeeper.Communication.WebApi;
using Valnetor.PCsKeeper.Entity.API;
using Valnetor.PCsKeeper.Entity.API.Response;
using Valnetor.PCsKeeper.Entity.DTO;
using Valnetor.PCsKeeper.DataOperation.DataLogic;
using System.IO;
using Valnetor.PCsKeeper.Public;
using Valnetor.PCsKeeper.Logic.Common;
using Valnetor.PCsKeeper.Logic.Mail;

namespace Valnetor.PCsKeeper.Logic.IM
{
    public class ContactsBiz
    {
        /// <summary>
        /// Incremental sync. Rows whose UserPir matches the local copy are skipped. Changed rows
        /// lose their old photo and are queued both for deletion and for re-adding. Example: remote
        /// A(p1), B(p2), A(p1) against local A(p1), B(p0) skips A twice and yields Delete([B])
        /// followed by Add([B]).
        /// </summary>
        public ApiResult SyncContactsToLocalIncrementally(string token, string userId)
        {
            var resultApi = GetContactsFromApi(token, userId);
            if (resultApi != null && resultApi.Status == 1 && resultApi.Data != null)
            {
                // The snapshot is taken once, so every comparison uses the store as it was before
                // this run.
                var data = new IMContactLogic().QueryUserList(); ;
                //userId 去重
                List<ApiContact> @new = new List<ApiContact>();
                List<string> upds = new List<string>();
                //准备 批量 处理
                IMContactLogic imContactLogic = new IMContactLogic();
                int i = 0;
                foreach (var contact in resultApi.Data)
                {
                    try
                    {
                        // Only the first occurrence of a userId in this batch is queued; later
                        // duplicates of a queued id are ignored.
                        if (!@new.Any(a => a.UserId == contact.UserId))
                        {
                            var cache = data.FirstOrDefault(a => a.UserId == contact.UserId);
                            if (cache != null && cache.UserPir == contact.UserPir)
                            {
                                continue;
                            }
                            else if (cache != null && cache.UserPir != contact.UserPir)
                            {
                                //更改了用户信息，需要重新下载头像
                                if (File.Exists(cache.LocalUrl)) File.Delete(cache.LocalUrl);
                                upds.Add(contact.UserId);
                            }

                            //如果为用户，则需要下载头像并缓存
                            if (contact.Col.Equals("User", StringComparison.OrdinalIgnoreCase))
                            {
                                // The "User" test ignores case; only these rows get a photo
                                // download, so org rows keep LocalUrl unset.
                                contact.LocalUrl = CommonBiz.DownloadUrlFile(userId, contact.UserPir, "Contacts");//下载头像
                            }
                            @new.Add(contact);
                        }
                    }
                    catch (Exception Ex)
                    {
                        // A failure on one contact is reported, and that contact is left out of
                        // both lists while the loop continues.
                        UnhandledExceptionEventArgs e = new UnhandledExceptionEventArgs(Ex, false);
                        Main_Load.CurrentDomain_UnhandledException(null, e);
                    }
                    finally
                    {
                        // Inside finally, so progress advances for skipped, failed and queued
                        // items alike, reaching Count at the end.
                        i++;
                        Main_Load.StartFormLoadProgressFun(3, false, i, resultApi.Data.Count);
                    }
                }
                //尝试更改或新增内容
                if (upds.Count > 0)
                {
                    // Deletion runs before the add, so a changed contact's old row is gone when
                    // its new row is inserted.
                    imContactLogic.Delete(upds);
                }
                if (@new.Count > 0)
                {
                    imContactLogic.Add(@new);
                }
            }
            // Returned whatever the outcome, so the caller can inspect Status itself.
            return resultApi;
        }


        /// <summary>
        /// 同步acs通讯录到本地数据库(组织机构和人员)
        /// </summary>
        public ApiResult SyncContactsToLocal(string token, string userId)
        {
            // GetAcsContacts sets only Data on the result it returns; Status becomes 1 once stored.
            var resultApi = GetAcsContacts(token, userId);//首先获取acs通讯录信息
            if (resultApi != null && resultApi.Status == 0 && resultApi.Data != null)
            {
                var contactsDb = new IMContactLogic().QueryUserList();//查询出本地的contact,用作比对.

                List<ApiContact> contacts = new List<ApiContact>();
                IMContactLogic imContactLogic = new IMContactLogic();
                // Full replace: the table is emptied before any download, so contacts whose
                // processing throws are absent afterwards.
                imContactLogic.Delete(); //清空本地数据表
                int i = 0;

                foreach (var item in resultApi.Data)
                {
                    try
                    {
                        if (item.Col == "User")
                        {
                            // A photo is cached under UserCachePath/userId/Files/Contacts by the
                            // file name of UserPir. Example: UserPir ".../p1.png" with userId "u1"
                            // is checked at "<cache>/u1/Files/Contacts/p1.png".
                            string _oldUrl = Path.GetFileName(item.UserPir);
                            string _aUrl = Path.Combine(Config.UserCachePath, userId, "Files", "Contacts");
                            string _newUrl = Path.Combine(_aUrl, _oldUrl).Replace("\\", "/");

                            if (!File.Exists(_newUrl))
                            {
                                item.LocalUrl = CommonBiz.DownloadUrlFile(userId, item.UserPir, "Contacts");//下载头像
                            }
                            else
                            {
                                // When the cached file already exists, LocalUrl is stored relative
                                // to the cache root, as "u1\Files\Contacts\p1.png".
                                item.LocalUrl = Path.Combine(userId, "Files", "Contacts", _oldUrl);
                            }
                        }
                        contacts.Add(item);
                    }
                    catch (Exception Ex)
                    {
                        UnhandledExceptionEventArgs e = new UnhandledExceptionEventArgs(Ex, false);
                        Main_Load.CurrentDomain_UnhandledException(null, e);
                    }
                    finally
                    {
                        i++;
                        Main_Load.StartFormLoadProgressFun(3, false, i, resultApi.Data.Count);
                    }
                }
                // All rows go in through one bulk insert after the loop.
                if (contacts.Count > 0)
                {
                    imContactLogic.Add(contacts);
                }
                resultApi.Status = 1;
            }
            return resultApi;
        }

        public List<UserPositionDTO> QueryAllUserPosition()
        {
            List<UserPositionDTO> list = new IMContactLogic().QueryAllUserPosition();

            list.ForEach(x =>
            {
                var userCachePath = Config.UserCachePath + x.UserPir;
                x.UserPir = File.Exists(userCachePath) ? userCachePath : @"\photo\default.png";
            });
            return list;
        }

        public List<UserPositionDTO> QueryUserPositionList(List<string> userList)
        {
            List<UserPositionDTO> list = new IMContactLogic().QueryUserPositionList(userList);

            if (list == null || list.Count == 0)
            {
                // The web fallback runs only when the store returns nothing. The ids are joined
                // with commas, and GetUserInfoListFromApi splits them again.
                var apiResult = GetUserInfoListFromApi(string.Join(",", userList));
                if (apiResult != null)
                    list = apiResult.Select(a => new UserPositionDTO
                    {
                        UserId = a.UserId,
                        UserPir = a.UserPir,
                        PositionName = a.PositionName
                    }).ToList();
            }

            list.ForEach(x =>
            {
                var userCachePath = Config.UserCachePath + x.UserPir;
                x.UserPir = File.Exists(userCachePath) ? userCachePath : @"\photo\default.png";
            });
            return list;
        }

        /// <summary>
        /// Fills the login object in place, from the local store first and then from the web. If
        /// neither finds the user, an error tip is shown and the fields stay unchanged.
        /// </summary>
        internal void GetCurrentUserInfo(ApiLogin apiLoginInfo)
        {
            var contact = new IMContactLogic().QueryUser(apiLoginInfo.uid);
            if (contact != null)
            {
                apiLoginInfo.UserName = contact.UserName;
                apiLoginInfo.UserPir = contact.UserPir;
                apiLoginInfo.PositionName = contact.PositionName;
            }
            else
            {
                //未通过IK账户密钥登录，部门人员信息未下载到本机
                var user = GetUserInfoFromApi(apiLoginInfo.uid);
                if (user != null)
                {
                    apiLoginInfo.UserName = user.Name;
                    apiLoginInfo.UserPir = user.UserPir;
                    apiLoginInfo.PositionName = user.PositionName;
                }
                else
                {
                    Main_Load.ErrorTip(ErrorEnum.NotFoundUserInfoError);
                }
            }
        }

        public ApiContact QueryUser(string userId)
        {
            return new IMContactLogic().QueryUser(userId);
        }

        public ApiResult<ApiContacts> GetContactsFromApi(string token, string userId)
        {
            var dic = new TokenDictionary { };

            // Issues a GET to skeeperContactsUrl with a TokenDictionary that carries no extra
            // entries.
            var result = new WebUtils().DoGet<ApiResult<ApiContacts>>(WebApiUrl.skeeperContactsUrl, dic);
            return result;
        }

        /// <summary>
        /// 通过acs获取人员通讯录信息
        /// </summary>
        /// <returns></returns>
        public ApiResult<ApiContacts> GetAcsContacts(string ssoToken, string userId)
        {
            var acsUrl = WebApiUrl.GetAcsContacts;
            var _ssoDic = new Dictionary<string, string>() { { "sso-token", ssoToken } };
            var _useridDic = new Dictionary<string, string>() { { "userid", userId } };
            // The address is Config.GetAcsContacts plus a fixed path. userid and sso-token are
            // passed to AcsGet as two separate dictionaries.
            var result = new WebUtils().AcsGet<ApiResult<List<ApiAcsContact>>>(Config.GetAcsContacts + "ACS/Right/V1/ContactsNew", _useridDic, _ssoDic);

            // Only the flattened Data is copied; status and message fields from the web result are
            // not carried over. A failed call, or one without data, leaves Data null, and the
            // caller's sync then reports Status 0.
            return new ApiResult<ApiContacts>()
            {
                Data = result?.Data == null ? null : ToApiContacts(result.Data)
            };
        }

        public ApiUser GetUserInfoFromApi(string userId)
        {
            var list = GetUserInfoFromApi(new List<string> { userId });
            // Returns null when the service returns no record for the id.
            return list.FirstOrDefault();
        }

        public List<ApiUser> GetUserInfoFromApi(List<string> userIds)
        {
            // Example: ["a","b"] becomes "a&perIds=b", the value of the single perIds entry.
            var userId = string.Join("&perIds=", userIds);
            var dic = new TokenDictionary { { "perIds", userId } };
            var result = HttpUtils.Get<ApiResult<List<ApiUserNew>>>(WebApiUrl.userInfoUrl, dic);
            // Maps each record field by field; sex "女" becomes 1, and any other value, null
            // included, becomes 2.
            var list = result.Data.Select(a => new ApiUser
            {
                DeptName = a.departName,
                DeptOnlyCode = a.departId,
                Name = a.userName,
                Number = a.number,
                Phone =a.phone,
                PositionName = a.positionName,
                UserId = a.userId,
                Sex = a.sex == "女" ? 1 : 2,
                Specialty = a.specialty,
                UserPir = a.headPic,
                Watermark = a.watermark
            }).ToList();
            return list;
        }

        public ApiUserInfos GetUserInfoListFromApi(string numbers)
        {
            ApiUserInfos userInfos= new ApiUserInfos();
            // The comma-separated values are passed as user ids and mapped to the narrower
            // ApiUserInfo shape.
            var apiResult = GetUserInfoFromApi(numbers.Split(',').ToList());
            userInfos.AddRange(apiResult.Select(a=>new ApiUserInfo{
                UserId = a.UserId,
                UserName = a.Name,
                UserPir = a.UserPir,
                PositionName = a.PositionName
            }));
            return userInfos;
        }

        #region 私有函数
        private ApiContacts ToApiContacts(List<ApiAcsContact> data)
        {
            ApiContacts contacts = new ApiContacts();
            foreach (var contactsItem in data)
            {
                // Each root node is flattened with an empty parent id.
                contacts.AddRange(GetContacts(string.Empty, contactsItem));
            }
            return contacts;
        }

        /// <summary>
        /// Pre-order flattening: the org row comes first, then its users with Pid set to the org's
        /// Id, then each child org recursively with that same Id as its Pid. Example: root R with
        /// user U and child C gives Org R (Pid ""), User U (Pid R), Org C (Pid R).
        /// </summary>
        private ApiContacts GetContacts(string pid, ApiAcsContact contactsItem, int lv = 0)
        {
            ApiContacts contacts = new ApiContacts();
            contacts.Add(new ApiContact()
            {
                Col = "Org",
                UserId = contactsItem.Id,
                UserName = contactsItem.Name,
                Sort = contactsItem.Sort,
                Pid = pid
            });
            if (contactsItem.UserList != null)
            {
                foreach (var user in contactsItem.UserList)
                {
                    contacts.Add(new ApiContact()
                    {
                        Col = "User",
                        UserId = user.UserId,
                        UserName = user.UserName,
                        Sort = user.Sort,
                        Pid = contactsItem.Id,
                        PositionId = user.PositionId,
                        PositionName = user.PositionName,
                        Number = user.Number,
                        UserPir = user.UserPir
                    });
                }
            }
            if (contactsItem.ChildList != null)
            {
                foreach (var child in contactsItem.ChildList)
                {
                    contacts.AddRange(GetContacts(contactsItem.Id, child, lv + 1));
                }
            }
            return contacts;
        }

        #endregion
    }
}
