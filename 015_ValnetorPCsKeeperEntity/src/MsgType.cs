/*
 * Message content kinds with explicit numbers, so reordering members never changes their values.
 */
namespace Valnetor.PCsKeeper.Entity
{
    public enum MsgType
    {
        SystemMessage = -1,
        Text = 0,
        Voice = 1,
        Picture = 2,
        Video = 3,
        File = 4,
        HeadLine = 5,
        Share = 6,
        LiveBroadcast = 7,
        Pemission = 8,
        Goods = 9,
        // The names the client's chat code uses (another version).
        Image = Picture, Pic = Picture, OtherAttachment = File, Document = File,
        Custom = 10, ReadNotice = SystemMessage, Report = 12, MeetingForm = 13, Arrange = 14, Business = 15,
    }
}
