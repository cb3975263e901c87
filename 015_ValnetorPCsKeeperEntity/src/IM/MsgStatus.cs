/*
 * Send state of one message: sending, sent, failed or stopped (0–3).
 */
namespace Valnetor.PCsKeeper.Entity.Im
{
public enum MsgStatus{
Sending=0,//发送中
Sended=1,//发送成功
SendError=2,//发送失败
SendCencel=3//发送已停止
}
}
