namespace Valnetor.PCsKeeper.Entity.DataCache
{
    /// <summary>
    /// 应用配置表
    /// </summary>
    public class Config
    {
        /// <summary>
        /// Key
        /// </summary>
        public string Key { get; set; }
        /// <summary>
        /// Value
        /// </summary>
        public string Value { get; set; }
        /// <summary>
        /// 更新时间
        /// </summary>
        public string UpdateTime { get; set; }
    }
}
