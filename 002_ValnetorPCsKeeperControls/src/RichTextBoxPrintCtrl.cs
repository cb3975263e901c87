/*
 * The composer's text box: a RichTextBox. Windows' rich edit takes a pasted picture (an emoticon) as an
 * embedded object that Text shows as ' ' and the accessible value as '?' (what MessageSendControl.GetMsgContent
 * reads back); Mono's RichTextBox takes no pictures and has no accessible value. Here a pasted bitmap becomes
 * the object character U+FFFC, shown as ' ' by Text and as '?' by AccessibilityObject.Value.
 */
using System.Windows.Forms;

namespace Valnetor.PCsKeeper.Controls
{
    public class RichTextBoxPrintCtrl : RichTextBox
    {
        private const char Picture = '\uFFFC';

        public override string Text { get => base.Text.Replace(Picture, ' '); set => base.Text = value; }

        public new bool CanPaste(DataFormats.Format format) => format.Name == DataFormats.Bitmap ? Clipboard.ContainsImage() : base.CanPaste(format);

        public new void Paste(DataFormats.Format format)
        {
            if (format.Name == DataFormats.Bitmap) SelectedText = Picture.ToString();
            else base.Paste(format);
        }

        protected override AccessibleObject CreateAccessibilityInstance() => new Accessible(this);

        private class Accessible : ControlAccessibleObject
        {
            private readonly RichTextBoxPrintCtrl box;
            public Accessible(RichTextBoxPrintCtrl owner) : base(owner) { box = owner; }
            public override string Value { get => box.Raw.Replace(Picture, '?'); set { } }
        }

        private string Raw => base.Text;
    }
}
