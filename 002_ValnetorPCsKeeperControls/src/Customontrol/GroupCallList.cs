/*
 * One row of the @-member picker: the member's name; a click hands the member on.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Valnetor.PCsKeeper.Entity.API.Response;

namespace Valnetor.PCsKeeper.Controls.Customontrol
{
    public class GroupCallList : UserControl
    {
        private readonly Label _name = new Label { Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleLeft, Padding = new Padding(12, 0, 0, 0) };

        public event Action<ApiGroupMember> GroupCallClickEventHepler;

        public GroupCallList()
        {
            Size = new Size(200, 36);
            Margin = new Padding(0);
            Controls.Add(_name);
            _name.Click += (s, e) => GroupCallClickEventHepler?.Invoke(GroupMemberInfo);
            _name.MouseEnter += (s, e) => BackColor = Color.FromArgb(223, 228, 240);
            _name.MouseLeave += (s, e) => BackColor = Color.White;
        }

        public ApiGroupMember GroupMemberInfo { get; private set; }

        public void SetUser(ApiGroupMember member)
        {
            GroupMemberInfo = member;
            _name.Text = member.UserName;
        }
    }
}
