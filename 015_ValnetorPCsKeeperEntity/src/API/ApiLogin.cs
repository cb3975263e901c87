/*
 * Login reply from the web service: token and uid, plus display name, image reference, position
 * and watermark text.
 */
namespace Valnetor.PCsKeeper.Entity.API
{
    public class ApiLogin
    {
        public string token { get; set; }

        public string uid { get; set; }

        public string UserName { get; set; }

        public string UserPir { get; set; }

        public string PositionName { get; set; }

        public string WaterMark { get; set; }
    }
}
