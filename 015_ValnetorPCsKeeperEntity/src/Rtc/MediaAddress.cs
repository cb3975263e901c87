namespace Valnetor.PCsKeeper.Entity.Rtc
{
    /// <summary>
    /// 推流和拉流地址
    /// </summary>
    public class MediaAddress
    {
        /// <summary>
        /// 推流地址
        /// </summary>
        public string pushUrl { get; set; }
        /// <summary>
        /// 拉流地址
        /// </summary>
        public string playUrl { get; set; }
    }
}
