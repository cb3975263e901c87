/*
 * More LogicTests on the same shared fixture, each covering one branch the main jobs rest on.
 * StartUp refuses to start without its parameter file. Error enums resolve through the language
 * pack, and some members share a single value. A second conversation-list load reads the xml cache
 * and keeps each entry's kind, flags and tip text. A message to a group the user has left is
 * marked failed and comes back as a notice.
 */
using System.IO;
using Valnetor.PCsKeeper.DataOperation.DataLogic;
using Valnetor.PCsKeeper.Entity;
using Valnetor.PCsKeeper.Language;
using Valnetor.PCsKeeper.Logic;
using Valnetor.PCsKeeper.Logic.Common;
using Valnetor.PCsKeeper.Logic.Customontrol.Left;
using Valnetor.PCsKeeper.Logic.IM;
using Xunit;

namespace Valnetor.PCsKeeper.Tests
{
    /// <summary>The rules and branches the jobs of LogicTests rest on.</summary>
    public partial class LogicTests
    {
        [Fact]
        public void Startup_stops_when_the_parameter_file_is_missing()
        {
            // The empty folder has no Startup files. BaseDirectory is restored in finally because
            // the other tests share Config.
            var before = Config.BaseDirectory;
            var empty = f.Dir + "empty/";
            Directory.CreateDirectory(empty);
            Config.BaseDirectory = empty;
            try { Assert.False(StartUpLogic.StartUp(new string[0])); }
            finally { Config.BaseDirectory = before; }
            // The failed start leaves the fixture's login as it was.
            Assert.Equal("u1001", Config.ApiLoginInfo.uid);
        }

        [Fact]
        public void Error_tips_find_their_text_in_the_language_pack_and_the_no_error_names_clear_it()
        {
            Assert.Equal("当前没有网络", LanguageLogic.GetEnum(ErrorEnum.Nonetwork));
            Assert.Equal("获取组织结构错误,或未完成初始化", LanguageLogic.GetEnum(ErrorEnum.GetOrgError));
            // These names have the same value as None, so they are treated as no error.
            Assert.Equal(ErrorEnum.None, ErrorEnum.Nothing);
            Assert.Equal(ErrorEnum.None, ErrorEnum.请求成功);
        }

        [Fact]
        public void The_second_load_of_the_conversation_list_comes_from_the_xml_cache_with_its_kinds_and_flags()
        {
            var first = Left_load.Load();
            var path = f.Dir + "Users/u1001/Xml/Conversation/u1001_Conversation.xml";
            Wait.Until(() => File.Exists(path) && new FileInfo(path).Length > 0, 5000);
            // The file can exist and hold content before its writer finishes, so this allows a
            // short extra pause before reading it.
            System.Threading.Thread.Sleep(300);

            var cached = Left_load.Load();
            // After the first load IsOneLoad is false, so this second load takes the list from the
            // cache.
            Assert.False(GlobaVariable.IsOneLoad);
            Assert.Equal(first.Count, cached.Count);
            var group = cached.Find(t => t.UserID == "g2001");
            Assert.Equal(TalkType.Group, group.IMType & TalkType.Group);
            Assert.Equal(first.Find(t => t.UserID == "g2001").Flag, group.Flag);
            Assert.Equal(first.Find(t => t.UserID == "g2001").LastMessage.TipsText, group.LastMessage.TipsText);
        }

        [Fact]
        public void A_message_to_a_group_the_user_has_left_is_marked_failed_with_a_notice()
        {
            var biz = new GroupBiz();
            var gid = biz.BuildGroup("u1001", "u1002,u1005").Data.GroupId;
            // u1001 leaves first, so the message that follows goes to a group it no longer belongs
            // to.
            Assert.Equal(1, biz.ExitGroup(gid, "u1001", CommonBiz.GetMessageId()).Status);
            var talk = new TalkInfo { UserID = gid, UserName = "群", IMType = TalkType.Group };
            var record = new MessageBiz().AddMessageOnLocal(Text(gid, "还在吗"), talk);

            // CheckUserInGroup returns a ReadNotice, and the stored record's IsRead becomes 3, the
            // failed state.
            var notice = biz.CheckUserInGroup(talk, record);

            Assert.Equal(MsgType.ReadNotice, notice.Type);
            Assert.Equal(3, new ChatRecordLogic().QueryChatRecord(record.Id).IsRead);
        }
    }
}
