/*
 * Socket async event arguments that carry an integer tag and an in-use flag, both plain settable
 * properties.
 */
using System.Net.Sockets;

namespace Valnetor.PCsKeeper.SignalCommunication.Client
{
    internal class MySocketEventArgs : SocketAsyncEventArgs
    {
        //退出通信时要关闭的Socket 句柄
        public int ArgsTag { get; set; }
        //设置是否正在使用中，保证不重复使用
        public bool IsUsing { get; set; }
    }
}
