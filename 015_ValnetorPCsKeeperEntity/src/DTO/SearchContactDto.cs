/*
 * Contact or group found by a search: id, name, picture and a TalkType telling which it is.
 */
using Valnetor.PCsKeeper.Entity.Im.Talk;

namespace Valnetor.PCsKeeper.Entity.Dto
{
    public class SearchContactDto
    {
        public string UserId { get; set; }
        public string UserName { get; set; }
        public string UserPir { get; set; }

        public TalkType Type { get; set; }
    }
}
