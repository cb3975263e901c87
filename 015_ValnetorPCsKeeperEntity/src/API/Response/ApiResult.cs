/*
 * Base reply wrapper with a numeric Status and a Message text; the generic subclass adds a typed
 * Data payload.
 */
namespace Valnetor.PCsKeeper.Entity.API.Response
{
    public class ApiResult
    {
        /// <summary>
        /// Sets Status to 0 explicitly, which is also the default value of an int.
        /// </summary>
        public ApiResult()
        {
            Status = 0;
        }
        /// <summary>
        /// Status
        /// </summary>
        public int Status { get; set; }
        /// <summary>
        /// Message
        /// </summary>
        public string Message { get; set; }
    }

    /// <summary>
    /// {T}
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public class ApiResult<T> : ApiResult
    {
        /// <summary>
        /// Data
        /// </summary>
        public T Data { get; set; }
    }
}
