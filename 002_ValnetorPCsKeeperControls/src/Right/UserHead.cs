/*
 * A 52x72 tile of the group panel: a member's avatar and name, or the add / remove button. A click
 * reports the tile's type and conversation.
 */
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Valnetor.PCsKeeper.Logic;
using Valnetor.PCsKeeper.Resources;

namespace Valnetor.PCsKeeper.Controls.Right
{
    public class UserHead : UserControl
    {
        public delegate void HeadClickEventHelper(HeadType headType, TalkInfo talkInfo);
        public event HeadClickEventHelper HeadClick;

        private readonly PictureBox _head = new PictureBox { Location = new Point(6, 4), Size = new Size(40, 40), SizeMode = PictureBoxSizeMode.StretchImage };
        private readonly Label _name = new Label { Location = new Point(0, 48), Size = new Size(52, 20), TextAlign = ContentAlignment.MiddleCenter };
        private TalkInfo _talkInfo;

        public UserHead()
        {
            Size = new Size(52, 72);
            Margin = new Padding(0);
            Controls.Add(_head);
            Controls.Add(_name);
            _head.Click += (s, e) => HeadClick?.Invoke(UserHeadType, _talkInfo);
        }

        public HeadType UserHeadType { get; set; } = HeadType.Head;

        public void SetTalk(TalkInfo talkInfo)
        {
            _talkInfo = talkInfo;
            switch (UserHeadType)
            {
                case HeadType.Add: _head.Image = ResourceSkpeeperManager.GetImage("btn_add_people_nor"); break;
                case HeadType.Reduce: _head.Image = ResourceSkpeeperManager.GetImage("btn_minus_people_nor"); break;
                default:
                    string path = Config.UserCachePath + talkInfo.Image;
                    if (!File.Exists(path)) path = Path.Combine(Config.BaseDirectory, "photo", "default.png");
                    _head.Image = Public.ReadcOrReadFile.ReadImage(path);
                    _name.Text = talkInfo.UserName;
                    break;
            }
        }
    }
}
