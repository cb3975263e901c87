/*
 * Business type codes; the single member carries the explicit value 37.
 */
namespace Valnetor.PCsKeeper.Entity.Enums
{
    public enum BusinessType
    {
        /// <summary>
        /// 发送机器人消息
        /// </summary>
        IMExtInfo = 37
    }
}
