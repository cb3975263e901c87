using System;
using System.Windows.Forms;

namespace Valnetor.PCsKeeper.Update.Logic.Win32
{
    /// <summary>
    /// MouseEventExtArgs.
    /// </summary>
    public class MouseEventExtArgs : MouseEventArgs
    {
        #region Properties

        /// <summary>
        /// Gets or sets a value indicating whether [it is already handled].
        /// </summary>
        public bool Handled { get; set; }

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="MouseEventExtArgs" /> class.
        /// </summary>
        /// <param name="buttons">The buttons.</param>
        /// <param name="clicks">The clicks.</param>
        /// <param name="x">The x-coordinate.</param>
        /// <param name="y">The y-coordinate.</param>
        /// <param name="delta">The delta.</param>
        public MouseEventExtArgs(MouseButtons buttons, Int32 clicks, Int32 x, Int32 y, Int32 delta) : base(buttons, clicks, x, y, delta)
        {
        }

        #endregion
    }
}
