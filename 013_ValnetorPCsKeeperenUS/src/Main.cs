/*
 * Holds the client's display caption, which the constructor assigns and callers may later
 * overwrite.
 */
namespace Valnetor.PCsKeeper.en_US
{
    public class Main
    {
        public string Text { get; set; }

        public Main()
        {
            Text = "sKeeper Clent";
        }
    }
}
