/*
 * Forward target: an id plus a TalkType telling person from group.
 */
using Valnetor.PCsKeeper.Entity.Im.Talk;

namespace Valnetor.PCsKeeper.Entity.Dto
{
    public class ForwardSelectUserDto
    {
        public string Id { get; set; }
        public TalkType Type { get; set; }
    }
}
