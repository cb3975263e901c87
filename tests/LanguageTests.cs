/*
 * Checks the language pack lookup. LanguageLogic.GetLanguage fills a text class from the zh-CN
 * pack assembly beside the test binaries. GetEnum turns an enum member into the pack's text.
 */
using System;
using Valnetor.PCsKeeper.Language;
using Xunit;

namespace Valnetor.PCsKeeper.Tests
{
    public class LanguageTests
    {
        /// <summary>
        /// A local enum: GetEnum matches members by name, so a member the pack knows resolves even
        /// from this type.
        /// </summary>
        private enum ErrorEnum { ServerClosed, Net1 }

        [Fact]
        public void GetLanguage_fills_the_text_class_from_the_zh_CN_pack_file()
        {
            Assert.True(System.IO.File.Exists(AppDomain.CurrentDomain.BaseDirectory + "/Language/Valnetor.PCsKeeper.zh-CN.dll"));

            var top = LanguageLogic.GetLanguage<Language.Controls.Top>();

            Assert.Equal("K信", top.Text);
            Assert.Equal("退出程序", top.Close);
        }

        [Fact]
        public void GetEnum_gives_the_description_of_the_packs_member_of_the_same_name()
        {
            Assert.Equal("远程服务器断开", LanguageLogic.GetEnum(ErrorEnum.ServerClosed));
            // A member the pack lacks gives its own name.
            Assert.Equal("Net1", LanguageLogic.GetEnum(ErrorEnum.Net1));
        }
    }
}
