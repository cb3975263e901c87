/*
 * Message content kinds, with negative values for system and group-report messages.
 */
namespace Valnetor.PCsKeeper.Entity.Im
{
    public enum MsgType
    {
        
        GroupReport=-2,//(online-weixin-)群战报消息
        SystemMessage=-1,//系统消息
        Text=0,//文字信息
        /// <summary>
        /// Voice is 1 here but 3 in CustomMsgType, so an integer cast between the two turns voice
        /// into Video; map them by name.
        /// </summary>
        Voice=1,//语音
        Picture=2,//图片
        Video=3,//视频
        File=4,//文件
        HeadLine=5,//头条
        Share=6,//分享
        LiveBroadcast=7,//直播
        Pemission=8,//求权限
        Goods=9,//货单
        /// <summary>
        /// 处理（按数据处理）
        /// </summary>
        Handle=10,//处理指令(目前用于：转移)
        ConvOperation=11,
        Remind=12


   
    }
}
