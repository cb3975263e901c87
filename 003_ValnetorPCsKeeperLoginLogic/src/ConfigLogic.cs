/*
 * Declares an empty internal class with no members or behavior.
 */
namespace Valnetor.PCsKeeper.Login.Logic
{
    internal class ConfigLogic
    {
    }
}
