/*
 * Declares an internal class with no members, visible only inside this assembly.
 */
namespace Valnetor.PCsKeeper.zh_CN.Configure
{
    class SetUp
    {
    }
}
