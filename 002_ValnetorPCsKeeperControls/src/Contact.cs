/*
 * The contact picker (Organization.cs) under the name its callers use. SetItemDisable lists the
 * users that cannot be picked (e.g. oneself, or a group's members when adding to it): their rows
 * show disabled.
 */
using System.Collections.Generic;

namespace Valnetor.PCsKeeper.Controls
{
    internal partial class Contact
    {
        private List<string> _DisableItems = new List<string>();

        internal void SetItemDisable(List<string> userIds)
        {
            _DisableItems = userIds;
        }
    }
}
