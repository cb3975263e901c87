/*
 * Lists what went wrong, one "name: reason" line per entry, under a title, with one closing button.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Valnetor.PCsKeeper.Controls
{
    public class ErrorDisplay : ShadowForm
    {
        private readonly TextBox _list = new TextBox { Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Vertical, Location = new Point(16, 40), Size = new Size(328, 140) };

        public ErrorDisplay(string title, string buttonText)
        {
            ClientSize = new Size(360, 230);
            BackColor = Color.White;
            IsShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            var button = new Button { Text = buttonText, DialogResult = DialogResult.OK, Location = new Point(254, 190), Size = new Size(90, 28) };
            Controls.AddRange(new Control[] { new Label { Text = title, Location = new Point(16, 12), Size = new Size(328, 22) }, _list, button });
            AcceptButton = button;
        }

        public void SetList(Dictionary<string, string> errors)
        {
            _list.Lines = errors.Select(e => e.Key + ": " + e.Value).ToArray();
        }
    }
}
