/*
 * The images of the Controls assembly (its .resx is absent): blank placeholders.
 */
using System.Drawing;

namespace Valnetor.PCsKeeper.Controls.Properties
{
    internal static class Resources
    {
        /// <summary>Splash image of StartForm.</summary>
        internal static Bitmap img => new Bitmap(400, 248);

        /// <summary>Avatar of an OrganizationUser row until its own is set.</summary>
        internal static Bitmap LeftImg => new Bitmap(16, 16);
    }
}
