/*
 * Keeps a single socket connection, held in _tcpRequest, to a service at a local IPv4 address and
 * a port read from app settings. TryConnect replaces any old connection and subscribes to the new
 * one's receive and closed events. On success it also starts the heartbeat and sends an
 * announcement message. Incoming buffers are parsed into TcpResponse objects and passed to
 * listeners added through AddResponseHandler, except file-completion codes. A failed connect, a
 * send while disconnected or a closed server all lead to ScheduleReconnect, whose _IsReconnecting
 * flag lets only one background retry loop run at a time.
 */
using System;
using System.Configuration;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Newtonsoft.Json;
using Valnetor.PCsKeeper.SignalCommunication.Client;
using Valnetor.PCsKeeper.Update.Entity;
using Valnetor.PCsKeeper.Update.Public;

namespace ServerLink
{
    /// <summary>
    /// ServerConnector.
    /// </summary>
    internal class ServerConnector
    {
        #region Delegates

        /// <summary>
        /// The data reception event.
        /// </summary>
        /// <param name="tcpResponse">The TCP response.</param>
        internal delegate void ResponseHandler(TcpResponse tcpResponse);

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the tcp request.
        /// </summary>
        private Request _tcpRequest { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether a reconnection is in progress.
        /// </summary>
        private Boolean _IsReconnecting { get; set; }

        /// <summary>
        /// Guards the check and set of _IsReconnecting.
        /// </summary>
        private readonly Object _reconnectLock = new Object();

        #endregion

        #region Events

        /// <summary>
        /// The data reception event.
        /// </summary>
        private ResponseHandler _eDataReception = null;

        /// <summary>
        /// Adds a data reception handler.
        /// </summary>
        /// <param name="handler">The handler.</param>
        internal void AddResponseHandler(ResponseHandler handler)
        {
            // Handlers are combined into one multicast delegate, so adding the same handler twice
            // makes it run twice per message.
            _eDataReception += handler;
        }

        /// <summary>
        /// Removes a data reception handler.
        /// </summary>
        /// <param name="handler">The handler.</param>
        internal void RemoveResponseHandler(ResponseHandler handler)
        {
            // Removing a handler that was never added leaves the delegate unchanged; removing the
            // last one sets it to null, which the null-conditional invoke in eReceiveData
            // tolerates.
            _eDataReception -= handler;
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="ServerConnector"/> class.
        /// </summary>
        public ServerConnector()
        {
        }

        #endregion

        #region Methods

        /// <summary>
        /// Connects to server.
        /// </summary>
        /// <returns><c>true</c> if success, <c>false</c> otherwise.</returns>
        internal Boolean TryConnect()
        {
            try
            {
                // Tearing down first stops the old Request's heartbeat and detaches its events
                // from this instance before the field is replaced.
                CloseConnection();

                _tcpRequest = new Request();

                _tcpRequest.ServerTypeInfo = ServerType.UpdateServer;

                // A missing or non-numeric TcpListeningPort setting makes Int32.Parse throw, which
                // lands in the catch below and schedules a retry.
                SocketError tcpState = _tcpRequest.Connect(GetLocalAddress(), Int32.Parse(ConfigurationManager.AppSettings["TcpListeningPort"]));

                _tcpRequest.OnReceiveData += new Request.ReceiveData(eReceiveData);
                _tcpRequest.OnServerClosed += new Request.ServerClosed(eServerClosed);

                if (tcpState == SocketError.Success)
                {
                    // Heartbeat and announcement happen only on success, while the event
                    // subscriptions above are made either way.
                    _tcpRequest.StartHeartbeat();

                    SetNotifyWakeUpEventName();

                    return true;
                }
                else
                {
                    // When called from ReconnectLoop, _IsReconnecting is still true, so this
                    // starts no second loop and the running loop does the retrying.
                    ScheduleReconnect();

                    return false;
                }
            }
            catch
            {
                try
                {
                    CloseConnection();
                }
                catch
                {
                }

                // After an exception _tcpRequest holds a fresh, unconnected Request, so
                // IsConnected reports false until a retry succeeds.
                _tcpRequest = new Request();

                ScheduleReconnect();

                return false;
            }
        }

        /// <summary>
        /// Closes the connection.
        /// </summary>
        internal void CloseConnection()
        {
            if (_tcpRequest != null)
            {
                _tcpRequest.StopHeartbeat();
                // Removal with a fresh delegate works because delegate equality compares target
                // and method, matching the instances added in TryConnect.
                _tcpRequest.OnReceiveData -= new Request.ReceiveData(eReceiveData);
                _tcpRequest.OnServerClosed -= new Request.ServerClosed(eServerClosed);
                _tcpRequest.Disconnect();
            }
        }

        /// <summary>
        /// Determines whether the connection is established.
        /// </summary>
        /// <returns><c>true</c> if connected, <c>false</c> otherwise.</returns>
        internal Boolean IsConnected()
        {
            // False both before the first TryConnect and after a disconnect, so SendResponse can
            // use it as its gate.
            return _tcpRequest != null && _tcpRequest.Connected;
        }

        /// <summary>
        /// Gets the local address.
        /// </summary>
        /// <returns>String.</returns>
        private String GetLocalAddress()
        {
            try
            {
                // The setting ServerIP, when present, names the service's address (127.0.0.1 here).
                if (!String.IsNullOrEmpty(ConfigurationManager.AppSettings["ServerIP"])) return ConfigurationManager.AppSettings["ServerIP"];

                IPHostEntry ipEntry = Dns.GetHostEntry(Dns.GetHostName());

                // Returns the first IPv4 entry other than the single excluded literal; IPv6
                // entries are skipped.
                for (Int32 i = 0; i < ipEntry.AddressList.Length; i++)
                {
                    if ((ipEntry.AddressList[i].AddressFamily == AddressFamily.InterNetwork) && (ipEntry.AddressList[i].ToString() != "192.168.56.1"))
                    {
                        return ipEntry.AddressList[i].ToString();
                    }
                }

                // Reached when no address qualifies or name resolution throws; the any-address
                // string is then passed to Connect.
                return IPAddress.Any.ToString();
            }
            catch
            {
                return IPAddress.Any.ToString();
            }
        }

        /// <summary>
        /// Sets the notify wake up event name.
        /// </summary>
        private void SetNotifyWakeUpEventName()
        {
            TcpResponse tcpResponse = new TcpResponse(TcpCode.NotifyMainFormOfWakeUpEvent);

            tcpResponse.Type = ServerType.ClientProjects;

            // The payload is a UserInfoModel whose nickname and user ID are both empty strings,
            // stored under the key the service reads it by.
            tcpResponse.Data.Add(Constant.USER_INFO_KEY, new UserInfoModel() { Nickname = String.Empty, UserID = String.Empty });

            _tcpRequest.Send(tcpResponse);
        }

        /// <summary>
        /// Sends the data.
        ///  /// <param name="tcpResponse">The TCP response.</param>
        /// </summary>
        /// <returns>Boolean.</returns>
        internal Boolean SendResponse(TcpResponse tcpResponse)
        {
            if (IsConnected())
            {
                return _tcpRequest.Send(tcpResponse);
            }

            // A send while disconnected is dropped rather than queued; the caller only sees false,
            // and a retry loop is started if none is running.
            ScheduleReconnect();

            return false;
        }

        /// <summary>
        /// The e server closed event.
        /// </summary>
        private void eServerClosed()
        {
            ScheduleReconnect();
        }

        /// <summary>
        /// The data reception event.
        /// </summary>
        /// <param name="buffer">The buffer.</param>
        private void eReceiveData(Byte[] buffer)
        {
            // The buffer is read as UTF-8 text, decoded with Base64Crypt, then parsed as JSON; a
            // failure in any step throws out of this handler.
            TcpResponse tcpResponse = JsonConvert.DeserializeObject<TcpResponse>(new Base64Crypt().Decode(Encoding.UTF8.GetString(buffer)));

            switch (tcpResponse.Code)
            {
                // FileCompleted messages end here and never reach registered listeners.
                case TcpCode.FileCompleted:
                    break;
                default:
                    _eDataReception?.Invoke(tcpResponse);
                    break;
            }
        }

        /// <summary>
        /// Starts a background reconnection unless one is already running.
        /// </summary>
        private void ScheduleReconnect()
        {
            lock (_reconnectLock)
            {
                if (!_IsReconnecting)
                {
                    _IsReconnecting = true;

                    TaskEx.Run(new Action(ReconnectLoop));
                }
            }
        }

        /// <summary>
        /// Retries the connection once a minute until it succeeds.
        /// </summary>
        private void ReconnectLoop()
        {
            // The first attempt also waits a full minute; for example, if the link drops and the
            // second attempt succeeds, the connection is back after about two minutes.
            Thread.Sleep(60000);

            while (!TryConnect())
            {
                Thread.Sleep(60000);
            }

            // Cleared only after a successful TryConnect, so a later failure can schedule a new
            // loop.
            _IsReconnecting = false;
        }

        #endregion
    }
}
