/*
 * Result of an update check: the version string, its change notes and two flags. IsUpdate starts
 * true and IsCompulsoryEscalation starts false, so an object with neither flag set reports an
 * update that is not forced.
 */
namespace Valnetor.PCsKeeper.Entity.Tcp
{
   public  class ClientUpdateInfo
    {
        /// <summary>
        /// 更新版本
        /// </summary>
        public string VersionNo { get; set; } = string.Empty;
        /// <summary>
        /// 更新日志
        /// </summary>
        public string VersionInfo { get; set; } = string.Empty;
        /// <summary>
        /// 是否强制更新
        /// </summary>
        public bool IsCompulsoryEscalation { get; set; } = false;
        /// <summary>
        /// 是否更新
        /// </summary>
        public bool IsUpdate { get; set; } = true;


    }
}
