/*
 * The composer's text box: a RichTextBox (pictures are pasted into it as RTF).
 */
using System.Windows.Forms;

namespace Valnetor.PCsKeeper.Controls
{
    public class RichTextBoxPrintCtrl : RichTextBox
    {
    }
}
