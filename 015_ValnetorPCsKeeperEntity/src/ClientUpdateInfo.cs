namespace Valnetor.PCsKeeper.Entity
{
    //版本更新信息
    public class ClientUpdateInfo
    {
        //版本号
        public string VersionNo { get; set; } = string.Empty;

        //更新内容
        public string VersionInfo { get; set; } = string.Empty;

        //是否强制更新
        public bool IsCompulsoryEscalation { get; set; } = false;

        //是否更新
        public bool IsUpdate { get; set; } = true;
    }
}
