/*
 * Another user record with lowercase property names, in which every field except status is a
 * string, including sex, which ApiUser and ApiToken hold as an int.
 */
namespace Valnetor.PCsKeeper.Entity.API.Response
{
    public class ApiUserNew
    {
        public string positionId { get; set; }
        public string positionName { get; set; }
        public string phone { get; set; }
        public string departId { get; set; }
        public string departName { get; set; }
        public string specialty { get; set; }
        public int status { get; set; }
        public string userId { get; set; }
        public string userName { get; set; }
        public string number { get; set; }
        public string sex { get; set; }
        public string headPic { get; set; }
        public string watermark { get; set; }
    }
}
