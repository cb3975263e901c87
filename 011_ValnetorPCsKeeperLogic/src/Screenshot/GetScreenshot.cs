/*
 * Declares an empty class with no members or behaviour.
 */
using System.Windows.Forms;
using Valnetor.PCsKeeper.Entity.Tcp;
using Valnetor.PCsKeeper.Language;

namespace Valnetor.PCsKeeper.Logic.Screenshot
{
    class GetScreenshot
    {

    }
}
