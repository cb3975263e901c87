/*
 * Tests the local SQLite data layer. Each test instance makes a temporary directory and
 * initializes the database for user u1 there. It then drives one area (contacts, group members,
 * reminds, sync times, groups, search or chat records) through adds, updates, queries and deletes,
 * and asserts the results. The static flag InitDatabaseLogic.ISLoad is reset in both the
 * constructor and Dispose, and Dispose deletes the directory. Msg builds read messages, and Day1
 * and Day2 give timestamps on two dates for the date-grouped paging queries.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using Valnetor.PCsKeeper.DataOperation.DataLogic;
using Valnetor.PCsKeeper.Entity;
using Valnetor.PCsKeeper.Entity.API.Response;
using Valnetor.PCsKeeper.Entity.DataBase;
using Xunit;

namespace Valnetor.PCsKeeper.Tests
{
    // The local database is static state of 005 (one file per process): every test class that
    // opens it must be in this collection, so they never run at the same time.
    [Collection("LocalDatabase")]
    public class DataOperationTests : IDisposable
    {
        /// <summary>
        /// Each test instance gets a new directory, so its database file is its own and Dispose can
        /// delete it whole.
        /// </summary>
        private readonly string dir = Path.Combine(Path.GetTempPath(), "dataop-" + Guid.NewGuid().ToString("N"));

        public DataOperationTests()
        {
            // Clearing the static load flag first means this instance's Init is not affected by
            // state left from an earlier test.
            InitDatabaseLogic.ISLoad = false;
            Assert.True(InitDatabaseLogic.Init("u1", dir));
        }

        public void Dispose()
        {
            InitDatabaseLogic.ISLoad = false;
            Directory.Delete(dir, true);
        }

        private static ApiMessage Msg(string id, string uid, string to, long utc, string text, string groupId = "0", MsgType type = MsgType.Text)
        {
            return new ApiMessage { Id = id, Uid = uid, Nick = uid, ReceiverUid = to, GroupId = groupId, Utc = utc, Msg = text, Type = type, IsRead = 1 };
        }

        /// <summary>
        /// Times are Unix milliseconds, and Day2 is 86,400,000 ms (one day) after Day1, so the two
        /// land on different dates.
        /// </summary>
        private const long Day1 = 1700000000000, Day2 = Day1 + 86400000L;

        [Fact]
        public void Init_creates_the_seven_tables_in_the_users_file()
        {
            // The file may sit in a subfolder of dir, hence the recursive search; Single also
            // asserts that exactly one such file exists.
            var file = Directory.GetFiles(dir, "u1_Base.skeeper", SearchOption.AllDirectories).Single();
            using (var conn = new SQLiteConnection("Data Source=" + file))
            {
                conn.Open();
                var cmd = new SQLiteCommand("select name from sqlite_master where type='table' order by name", conn);
                var names = new List<string>();
                using (var r = cmd.ExecuteReader()) while (r.Read()) names.Add(r.GetString(0));
                // The query orders by name, so the expected list is alphabetical.
                Assert.Equal(new[] { "ChatRecord", "Conversation", "GroupInfo", "GroupMember", "IMContacts", "Remind", "Synchronize" }, names);
            }
        }

        [Fact]
        public void Contacts_build_the_department_tree_and_are_found_by_name_and_id()
        {
            var logic = new IMContactLogic();
            logic.Add(new List<ApiContact>
            {
                new ApiContact { UserId = "o1", UserName = "Company", Pid = "0", Col = "Org", Sort = 1 },
                new ApiContact { UserId = "o2", UserName = "Sales", Pid = "o1", Col = "Org", Sort = 2 },
                new ApiContact { UserId = "u2", UserName = "O'Brien", Pid = "o2", Col = "User", PositionName = "Seller", LocalUrl = "a.png" },
                new ApiContact { UserId = "u3", UserName = "Li", Pid = "o1", Col = "User" },
            });

            // o1 is the only contact with Pid "0", so it is the sole root. u3 hangs directly under
            // o1, and u2 under o2, which is o1's child.
            var root = logic.GetOrg().Single();
            Assert.Equal("o1", root.UserId);
            Assert.Equal("u3", root.UserList.Single().UserId);
            Assert.Equal("O'Brien", root.Children.Single().UserList.Single().UserName);

            // The result order is not asserted, hence the OrderBy.
            Assert.Equal(new[] { "u2", "u3" }, logic.QueryUserList(new List<string> { "u2", "u3" }).Select(x => x.UserId).OrderBy(x => x));
            Assert.Equal("Seller", logic.QueryUserPositionList(new List<string> { "u2" }).Single().PositionName);
            Assert.Equal("a.png", logic.GetAvatar("u2"));

            // The search climbs from the matched user's department to the root.
            var found = logic.SearchIMContact("Brien").Single();
            Assert.Equal("o1", found.UserId);
            Assert.Equal("o2", found.Children.Single().UserId);
            // Matches in a department and in its parent give the root once.
            Assert.Equal("o1", logic.SearchIMContact("i").Single().UserId);

            // Delete returns the number of rows removed: one for the one existing id.
            Assert.Equal(1, logic.Delete(new List<string> { "u3" }));
            Assert.Null(logic.QueryUser("u3"));
        }

        [Fact]
        public void Group_members_are_added_kicked_counted_and_the_owner_swapped()
        {
            var logic = new GroupMemberLogic();
            logic.AddGroupMember(new List<ApiGroupMember>
            {
                new ApiGroupMember { GroupId = "g1", UserId = "u1", UserName = "Zhang", UserIdentity = 1 },
                new ApiGroupMember { GroupId = "g1", UserId = "u2", UserName = "Li" },
                new ApiGroupMember { GroupId = "g1", UserId = "u3", UserName = "Wang" },
                new ApiGroupMember { GroupId = "g2", UserId = "u3", UserName = "Wang" },
            });

            // Kicking u3 from g1 leaves its g2 membership untouched, as the final assertion shows.
            Assert.Equal(1, logic.KickGroupMember("g1", new List<string> { "u3" }));
            Assert.Equal(2, logic.GetGroupMembersCount("g1"));

            // Identity 1 moves from u1 to u2, and u1 drops to 0.
            logic.UpdateUserIdentity("g1", "u1", "u2");
            Assert.Equal(0, logic.QuerySingleGroupMember("g1", "u1").UserIdentity);
            Assert.Equal(1, logic.QuerySingleGroupMember("g1", "u2").UserIdentity);
            // Among g1's remaining members, only u2's name contains "L".
            Assert.Equal("u2", logic.SearchGroupMember("g1", "L").Single().UserId);

            logic.DeleteGroupMember("g1");
            Assert.Empty(logic.QueryGroupMember("g1"));
            Assert.Single(logic.QueryGroupMember("g2"));
        }

        [Fact]
        public void Reminds_are_paged_newest_first_and_grouped_by_date()
        {
            var logic = new RemindLogic();
            // The apostrophe in r2's content, like the one in a contact name above, checks that
            // quoted text is stored and read back intact.
            logic.AddRemind(new List<ApiRemindMessage>
            {
                new ApiRemindMessage { RemindMessageId = "r1", Unix = Day1, MsgContent = "a", RemindState = 1 },
                new ApiRemindMessage { RemindMessageId = "r2", Unix = Day2, MsgContent = "it's b", RemindState = 1 },
                new ApiRemindMessage { RemindMessageId = "r3", Unix = Day2 + 1000, MsgContent = "c", RemindState = 1 },
            });

            // Page 1 of size 2 takes the two newest reminds, r3 and r2. Both fall on Day2's date,
            // so they form one group, listed oldest first (r2 then r3). Page 2 then holds only r1.
            var page1 = logic.QueryList(1, 2);
            Assert.Equal(new[] { "r2", "r3" }, page1.Single().Reminds.Select(x => x.RemindMessageId));
            Assert.Equal("r1", logic.QueryList(2, 2).Single().Reminds.Single().RemindMessageId);

            // Clears the state of r3, which becomes 0.
            logic.UpdateRemindState("r3");
            // The last remind is the newest by time, r3.
            var last = logic.QueryLastRemind();
            Assert.Equal("r3", last.RemindMessageId);
            Assert.Equal(0, last.RemindState);

            // A reminder without content is stored with the rest of its batch.
            logic.AddRemind(new List<ApiRemindMessage>
            {
                new ApiRemindMessage { RemindMessageId = "r4", Unix = Day2 + 2000, MsgContent = null, RemindState = 1 },
                new ApiRemindMessage { RemindMessageId = "r5", Unix = Day2 + 3000, MsgContent = "e", RemindState = 1 },
            });
            // Five is the three earlier reminds plus both new ones, so the null content did not
            // drop r4 or r5.
            Assert.Equal(5, logic.QueryList(1, 10).Sum(d => d.Reminds.Count));
        }

        [Fact]
        public void Sync_times_are_added_updated_and_read_by_type_and_id()
        {
            var logic = new SynchronizeLogic();
            logic.AddSynchronize(new Synchronize { Type = SyncType.Group, CvsaID = "g1", UpdateDate = 5 });
            // Same CvsaID under a different Type is a separate row, so updating the Group row
            // leaves the Single row at 6.
            logic.AddSynchronize(new Synchronize { Type = SyncType.Single, CvsaID = "g1", UpdateDate = 6 });

            // One row matches both Group and g1, so one is updated.
            Assert.Equal(1, logic.UpdateSynchronize(new Synchronize { Type = SyncType.Group, CvsaID = "g1", UpdateDate = 9 }));
            Assert.Equal(9, logic.Query(SyncType.Group, "g1").UpdateDate);
            Assert.Equal(6, logic.GetSynchronizeList(SyncType.Single).Single().UpdateDate);
            // With no row for that type and id, Query gives null.
            Assert.Null(logic.Query(SyncType.Remind, "0"));
        }

        [Fact]
        public void Groups_are_stored_renamed_given_a_new_owner_and_dissolved_with_their_records()
        {
            var logic = new GroupLogic();
            logic.AddGroup(new List<ApiGroup> { new ApiGroup { GroupId = "g1", GroupName = "Team", Creater = "u1" }, new ApiGroup { GroupId = "g2" } });
            // A g1 chat record is added so that dissolving the group can be shown to remove it
            // too.
            new ChatRecordLogic().AddChatRecord(new List<ApiMessage> { Msg("m1", "u1", null, Day1, "hi", "g1") });

            logic.UpdateGroupName("g1", "New");
            logic.UpdateCreater("g1", "u2");
            var group = logic.QueryGroup("g1");
            Assert.Equal("New", group.GroupName);
            Assert.Equal("u2", group.Creater);
            // g2 has only an id, yet both groups come back.
            Assert.Equal(2, logic.QueryGroupList(new List<string> { "g1", "g2" }).Count);

            // Dissolving takes two calls: one deletes the group row, and the other deletes its
            // chat records by group id.
            logic.DeleteGroup("g1");
            new ChatRecordLogic().DeleteChatRecords("g1");
            Assert.Null(logic.QueryGroup("g1"));
            Assert.Null(new ChatRecordLogic().QueryChatRecord("m1"));
        }

        [Fact]
        public void Search_finds_a_contact_a_group_and_a_chat_record_by_keyword()
        {
            new IMContactLogic().Add(new List<ApiContact> { new ApiContact { UserId = "u2", UserName = "Zhang San", Pid = "o1", Col = "User" } });
            new GroupLogic().AddGroup(new List<ApiGroup> { new ApiGroup { GroupId = "g1", GroupName = "Team", LocalUrl = "g1.png" } });
            new GroupMemberLogic().AddGroupMember(new List<ApiGroupMember> { new ApiGroupMember { GroupId = "g1", UserId = "u2", UserName = "Zhang San" } });
            new ChatRecordLogic().AddChatRecord(new List<ApiMessage> { Msg("m1", "u1", "u2", Day1, "ask Zhang") });
            var conversations = new ConversationLogic();
            conversations.AddConversation(new ApiConversation { CvsaID = "u2", CvsaType = CvsaType.SingleChat, CvsaName = "Zhang San" });
            Assert.Equal(CvsaType.SingleChat, conversations.QueryConversation("u2").CvsaType);
            Assert.Null(conversations.QueryConversation("u3"));

            // One keyword is matched against contacts, groups with their members, chat records and
            // conversations, and each result list is asserted on its own.
            var result = new SearchLogic().Search("Zhang");

            Assert.Equal("u2", result.SearchUser.Single().UserId);
            var group = result.GroupAndMember.Single();
            Assert.Equal("Team", group.GroupName);
            Assert.Equal("g1.png", group.LocalUrl);
            Assert.Equal("u2", group.Members.Single().UserId);
            var chat = result.ChatRecord.Single();
            Assert.Equal("m1", chat.Id);
            // ReceiverName is filled with u2's name even though the stored message carries no
            // receiver name.
            Assert.Equal("Zhang San", chat.ReceiverName);
            // The conversation match comes back with u2 as its UserId.
            Assert.Equal("u2", result.SearchConversation.Single().UserId);
        }

        [Fact]
        public void Chat_records_page_by_offset_grouped_by_date_and_the_history_is_searched()
        {
            var logic = new ChatRecordLogic();
            logic.AddChatRecord(new List<ApiMessage>
            {
                Msg("m1", "u1", "u2", Day1, "hello"),
                Msg("m2", "u2", "u1", Day2, "hello again"),
                Msg("m3", "u1", "u2", Day2 + 1000, "bye"),
                Msg("m4", "u1", "u3", Day2, "hello other"),
                Msg("g1m", "u2", null, Day2, "hello group", "g1"),
            });

            // Offset 0, count 2 for the u1/u2 pair takes the two newest, m3 and m2. Both are on
            // Day2, so they come back in one date group, oldest first. Offset 2 leaves m1. m4 (to
            // u3) and the group message are outside the pair.
            var page = logic.QuerySingleChatRecord(0, 2, "u2", "u1");
            Assert.Equal(new[] { "m2", "m3" }, page.Single().Messages.Select(x => x.Id));
            Assert.Equal("m1", logic.QuerySingleChatRecord(2, 2, "u2", "u1").Single().Messages.Single().Id);
            Assert.Equal("g1m", logic.QueryGroupChatRecord(0, 10, "g1").Single().Messages.Single().Id);
            Assert.Equal(1, logic.QueryGroupRecordCount("g1"));

            // Only m1 and m2 match "hello" within the u1/u2 pair. With a page size of 1, PageTotal
            // is 2, and page 2 holds m1, so the search pages newest first.
            var history = logic.SearchSingleChatRecord(2, 1, "u2", "hello", "u1");
            Assert.Equal(2, history.PageTotal);
            Assert.Equal("m1", history.Messages.Single().Id);
            Assert.Equal("g1m", logic.SearchGroupChatRecord(1, 10, "g1", "group").Messages.Single().Id);

            // The unknown id x is skipped, and the order is normalized before comparing.
            Assert.Equal(new[] { "m1", "m4" }, logic.QueryChatRecords(new List<string> { "m1", "m4", "x" }).Select(x => x.Id).OrderBy(x => x));
        }

        [Fact]
        public void Chat_records_change_read_state_to_do_flag_and_turn_into_a_system_message_on_recall()
        {
            var logic = new ChatRecordLogic();
            logic.AddChatRecord(new List<ApiMessage>
            {
                Msg("m1", "u1", "u2", Day1, "a"),
                Msg("m2", "u1", "u2", Day1 + 1, "b"),
                Msg("m3", "u1", "u2", Day2, "c"),
            });

            // A read receipt for m2 covers every unread message of that pair up to m2's time.
            Assert.Equal(new[] { "m1", "m2" }, logic.QueryUnreadRecords("u1", "u2", Day1 + 1).Select(x => x.Id));
            // Both updates report one changed row. UpdateChatReadState also replaces m2's Utc with
            // the given time, Day1 + 5.
            Assert.Equal(1, logic.UpdateReadState("m1", 0, "0"));
            Assert.Equal(1, logic.UpdateChatReadState("m2", 0, Day1 + 5));
            Assert.Equal(Day1 + 5, logic.QueryChatRecord("m2").Utc);
            // With m1 and m2 marked read, only m3 is still unread up to Day2.
            Assert.Equal(new[] { "m3" }, logic.QueryUnreadRecords("u1", "u2", Day2).Select(x => x.Id));

            // Flag 1 marks m3 as a to-do. The range query takes its bounds as strings, and Day2 to
            // Day2 + 1 ms brackets m3's time.
            logic.UpdateBacklog("m3", 1);
            Assert.Equal("m3", logic.QuerySingleBlackLog("u2", "u1").Single().Id);
            Assert.Equal("m3", logic.QueryBlackLogSingleChatRecord(Day2.ToString(), (Day2 + 1).ToString(), "u2", "u1").Single().Messages.Single().Id);

            // A recall rewrites the record in place: the type becomes SystemMessage and the text
            // is replaced.
            logic.UpdateToSystemMsg("m1", "{u1}recalled", MsgType.SystemMessage);
            var recalled = logic.QueryChatRecord("m1");
            Assert.Equal(MsgType.SystemMessage, recalled.Type);
            Assert.Equal("{u1}recalled", recalled.Msg);
            // The chat window still shows it; the history search does not.
            Assert.Equal(3, logic.QuerySingleChatRecord(0, 10, "u2", "u1").Sum(x => x.Messages.Count));
            Assert.Equal(0, logic.SearchSingleChatRecord(1, 10, "u2", "recalled", "u1").PageTotal);
        }

        [Fact]
        public void Init_without_a_user_name_throws_and_leaves_the_database_unloaded()
        {
            // A user name of only whitespace counts as missing, so Init throws
            // ArgumentNullException and ISLoad stays false. Dispose still deletes dir, which the
            // constructor's Init created.
            InitDatabaseLogic.ISLoad = false;
            Assert.Throws<ArgumentNullException>(() => InitDatabaseLogic.Init(" ", dir));
            Assert.False(InitDatabaseLogic.ISLoad);
        }

        [Fact]
        public void Empty_lists_and_keywords_give_empty_results()
        {
            Assert.Empty(new IMContactLogic().QueryUserList(new List<string>()));
            Assert.Empty(new IMContactLogic().SearchIMContact("nobody"));
            Assert.Empty(new ChatRecordLogic().QueryChatRecords(new List<string>()));
            Assert.Empty(new GroupLogic().QueryGroupList(new List<string>()));
            // Adding an empty list stores nothing and reports zero.
            Assert.Equal(0, new ChatRecordLogic().AddChatRecord(new List<ApiMessage>()));
            // A blank keyword gives empty lists rather than null.
            var search = new SearchLogic().Search(" ");
            Assert.Empty(search.SearchUser);
            Assert.Empty(search.ChatRecord);
        }
    }
}
