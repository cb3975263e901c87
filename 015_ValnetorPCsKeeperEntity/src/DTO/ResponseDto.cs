/*
 * Generic envelope whose Data holds the payload of type T, starting at T's default value.
 */
namespace Valnetor.PCsKeeper.Entity.Dto
{
    public class ResponseDto<T>
    {
        public T Data { get; set; }
    }
}
