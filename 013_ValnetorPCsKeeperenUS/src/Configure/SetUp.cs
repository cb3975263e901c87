/*
 * Internal class whose only member is an empty constructor, so its instances carry no state.
 */
namespace Valnetor.PCsKeeper.en_US.Configure
{
    class SetUp
    {
        public SetUp()
        {
        }
    }
}
