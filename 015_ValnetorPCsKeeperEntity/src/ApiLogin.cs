/*
 * Plain holder for six login-related string fields; every property starts null until assigned.
 */
namespace Valnetor.PCsKeeper.Entity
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
