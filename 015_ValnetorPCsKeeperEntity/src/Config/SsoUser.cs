/*
 * Single sign-on reply that wraps its payload in a nested data object with tokens, user identity
 * and display fields.
 */
namespace Valnetor.PCsKeeper.Entity.Config
{
    public class SsoUser
    {
        public Data data { get; set; }

        public class Data
        {
            /// <summary>
            /// exceptionId is nullable, so a reply without it reads as null, whereas a missing
            /// qrLogingStatus reads as 0.
            /// </summary>
            public int? exceptionId { get; set; }

            public string message { get; set; }

            public string ssoToken { get; set; }

            public string oldToken { get; set; }

            public string userId { get; set; }

            public string sig { get; set; }

            public string userName { get; set; }

            public string userHeadPic { get; set; }

            public int qrLogingStatus { get; set; }

            public string skipUrl { get; set; }

            public string Watermark { get; set; }
        }
    }
}
