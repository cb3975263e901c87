/*
 * Start-up session values: the same sign-on fields as SsoUser.Data, without its status, message
 * and picture fields.
 */
namespace Valnetor.PCsKeeper.Entity.Config
{
    public class AppStart
    {
        public string Sig { get; set; }

        public string SsoToken { get; set; }

        public string UserId { get; set; }

        public string UserName { get; set; }

        public string OldToken { get; set; }

        public string skipUrl { get; set; }

        public string Watermark { get; set; }
    }
}
