/*
 * Declares an empty internal class with no texts for a language pack to fill.
 */
namespace Valnetor.PCsKeeper.Language.Configure
{
    class SetUp
    {
    }
}
