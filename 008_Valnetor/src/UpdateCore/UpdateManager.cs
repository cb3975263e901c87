/*
 * Bridges three channels: an outbound client connection, a hosted TCP server and a WebSocket host,
 * all built in the constructor and opened by Start. Version-check responses from the client
 * connection are cached to files and, unless Config.IsServerGetsVersion is set, forwarded to
 * Client-type connections on the hosted server. Each non-empty WebSocket message is JSON startup
 * parameters, which are checked against a web API, exchanged for a login token, written to an
 * encoded file, and followed by starting the updater. Shared state lives in Config, which several
 * methods read and overwrite in turn.
 */
using StringTable;
using System;
using System.IO;
using System.Web.Security;
using System.Text;
using System.Threading;
using System.Collections.Generic;
using Valnetor.Token;
using ClientConnection;
using SocketServer;
using TcpWebSocketServer;
using Json = Newtonsoft.Json;
using Public = Valnetor.PCsKeeper.Update.Public;
using Tcp = Valnetor.PCsKeeper.SignalCommunication;
using Client = Valnetor.PCsKeeper.UpdateService.Logic;
using Entity = Valnetor.PCsKeeper.Update.Entity;
using Config = Valnetor.PCsKeeper.UpdateService.Logic.Config;

namespace UpdateCore
{

    class UpdateManager
    {
        /// <summary>
        /// Outbound connection whose responses reach OnResponseReceived; also used by the
        /// single-argument SendMessageToServer.
        /// </summary>
        ClientConnector clientConnector;
        /// <summary>
        /// Hosted TCP server; replies go to one token, to all connections, or to connections of a
        /// given server type.
        /// </summary>
        ServerHost serverHost;
        /// <summary>
        /// Carries plain string messages both ways; status and error text is broadcast to every
        /// WebSocket client.
        /// </summary>
        WebSocketHost webSocketHost;

        public UpdateManager()
        {
            clientConnector = new ClientConnector();
            serverHost = new ServerHost();
            webSocketHost = new WebSocketHost();
        }

        /// <summary>
        /// Each handler is attached before its channel is connected or started, so it is in place
        /// when the channel opens.
        /// </summary>
        internal void Start()
        {
            serverHost.Start();
            clientConnector.AddResponseHandler(new ClientConnector.ResponseHandler(this.OnResponseReceived));
            clientConnector.Connect();

            webSocketHost.AddMessageReceived(new WebSocketHost.MessageReceivedHandler(this.OnMessageReceived));
            webSocketHost.Start(9997);
        }

        internal void Stop()
        {
            serverHost.Stop();
            // A new delegate for the same method and instance compares equal to the one added in
            // Start, so it identifies that handler for removal.
            clientConnector.RemoveResponseHandler(new ClientConnector.ResponseHandler(this.OnResponseReceived));
            clientConnector.Disconnect();

            webSocketHost.RemoveMessageReceived(new WebSocketHost.MessageReceivedHandler(this.OnMessageReceived));
            webSocketHost.Stop();
        }

        internal bool SendMessageToServer(Entity.TcpResponse e)
        {
            // Returns the connector's own success flag; nothing is queued or retried here.
            return clientConnector.SendResponse(e);
        }

        internal bool IsOpenService()
        {
            return clientConnector.IsConnected();
        }

        internal bool SendMessageToServer(Entity.TcpResponse e, Tcp.Server.AsyncUserToken o)
        {
            // Unlike the one-argument overload, this replies through the hosted server to the
            // connection identified by the token.
            return serverHost.SendTcpResponse(e, o);
        }

        internal void SendMessageToService(Entity.TcpResponse e)
        {

            // Sends to every connection on the hosted server, regardless of server type.
            serverHost.Broadcast(e);
        }

        void OnResponseReceived(Entity.TcpResponse e)
        {

            try
            {
                // Codes other than Connect and CheckVersion are ignored.
                switch (e.Code)
                {
                    case Entity.TcpCode.Connect:
                        HandleConnect(e);
                        break;
                    case Entity.TcpCode.CheckVersion:
                        HandleVersionResponse(e);
                        break;
                }
            }
            catch (Exception ex)
            {
                // Exceptions go to the shared error helper marked as non-terminating, so they are
                // not thrown back to the connector.
                UnhandledExceptionEventArgs args = new UnhandledExceptionEventArgs(ex, false);
                Public.ErrorHelper.CurrentDomain_UnhandledException(this, args);
            }
        }

        void HandleVersionResponse(Entity.TcpResponse e)
        {
            Dictionary<string, object> data = e.Data;
            if (data.ContainsKey(LocalizedStrings.GetString(1684)))
            {
                Config.LatestVersion = data[LocalizedStrings.GetString(1684)].ToString();
                // The version is stored Base64-encoded, even when the response carries no update
                // info.
                Public.ReadcOrReadFile.WriteFile(Config.BaseDirectory + LocalizedStrings.GetString(56), new Public.Base64Crypt().Encode(Config.LatestVersion));
                if (data.ContainsKey(LocalizedStrings.GetString(1706)))
                {
                    Entity.UpdateInfo updateInfo = Json.JsonConvert.DeserializeObject<Entity.UpdateInfo>(data[LocalizedStrings.GetString(1706)].ToString());
                    string directory = Config.BaseDirectory + LocalizedStrings.GetString(1744);
                    // The XML file name starts with the version, so each version gets its own file
                    // and a repeated version overwrites it.
                    string fileName = Config.LatestVersion + LocalizedStrings.GetString(1756);
                    Public.XmlUtil.Serializer<Entity.UpdateInfo>(updateInfo, directory, fileName);
                    // When the flag is set, the update info is still saved but not forwarded to
                    // Client-type connections.
                    if (!Config.IsServerGetsVersion)
                    {
                        Entity.TcpResponse response = new Entity.TcpResponse(Entity.TcpCode.CheckVersion);
                        response.Type = Entity.ServerType.UpdateService;
                        response.Data.Add(LocalizedStrings.GetString(1684), Config.LatestVersion);
                        response.Data.Add(LocalizedStrings.GetString(1768), updateInfo);
                        serverHost.SendToServerType(response, Entity.ServerType.Client);
                    }
                }
            }
            // The flag is cleared on every CheckVersion response, so setting it suppresses
            // forwarding for one response only.
            Config.IsServerGetsVersion = false;
        }

        void HandleConnect(Entity.TcpResponse e)
        {
        }

        void OnMessageReceived(string e, string o)
        {
            try
            {
                if (o != string.Empty)
                {
                    HandleStartupMessage(o);
                }
                else
                {
                    // An empty message causes the sending WebSocket client to be disconnected
                    // instead of processed.
                    webSocketHost.DisconnectClient(e);
                }
            }
            catch (Exception ex)
            {
                UnhandledExceptionEventArgs args = new UnhandledExceptionEventArgs(ex, false);
                Public.ErrorHelper.CurrentDomain_UnhandledException(this, args);
            }
        }

        void HandleStartupMessage(string message)
        {
            // Before startup, parameters come from the message; once Config.IsStart is set, the
            // message content is ignored and the stored parameters are launched again.
            if (!Config.IsStart)
            {
                Config.AppStartupParameter = Json.JsonConvert.DeserializeObject<Entity.StartupParameter>(message);
                // Any token in the message is replaced by a freshly created one, which
                // ValidateSession sends with the session id.
                Config.AppStartupParameter.Token = CreateToken();
                // ValidateSession is evaluated last, so no web request is made when either id is
                // empty.
                if (Config.AppStartupParameter.SId != string.Empty && Config.AppStartupParameter.UserId != string.Empty && ValidateSession())
                {
                    LaunchUpdate();
                }
            }
            else
            {
                LaunchUpdate();
            }
        }

        bool ValidateSession()
        {
            bool isValid = false;
            IDictionary<string, string> parameters = new Dictionary<string, string>();
            parameters.Add(LocalizedStrings.GetString(1804), Config.AppStartupParameter.SId);
            parameters.Add(LocalizedStrings.GetString(1814), Config.AppStartupParameter.Token);
            // The query holds the session id and the token from CreateToken, and is sent to a base
            // URL from configuration plus a fixed path.
            Client.ApiResult<Entity.StartupParameter> result = new Client.WebUtils(Client.DataType.Form).DoGet<Client.ApiResult<Entity.StartupParameter>>(Config.AppConfigureInfo[LocalizedStrings.GetString(1828)].ToString().Trim() + LocalizedStrings.GetString(1856), parameters);
            if (result.Data != null)
            {
                // Success requires status 1 and a password; the returned record then replaces the
                // startup parameters.
                if (result.Status == 1 && result.Data.PassWord != null)
                {
                    Config.AppStartupParameter = result.Data;
                    // RequestApiToken also overwrites UserId, so the file written in LaunchUpdate
                    // holds the server-issued user id.
                    Config.AppStartupParameter.Token = RequestApiToken();
                    if (Config.AppStartupParameter.Token != string.Empty)
                    {
                        isValid = true;
                    }
                    else
                    {
                        webSocketHost.Broadcast(LocalizedStrings.GetString(1920));
                    }
                }
                else
                {
                    webSocketHost.Broadcast(LocalizedStrings.GetString(1964));
                }
            }
            else
            {
                // When no data comes back, the API's own message is broadcast to all WebSocket
                // clients.
                webSocketHost.Broadcast(result.Message);
            }
            // True only when the session check succeeded and a non-empty API token was obtained.
            return isValid;
        }

        string RequestApiToken()
        {
            IDictionary<string, string> parameters = new Dictionary<string, string>();
            parameters.Add(LocalizedStrings.GetString(2026), Config.AppStartupParameter.LoginName);
            parameters.Add(LocalizedStrings.GetString(2044), Config.AppStartupParameter.PassWord);
            parameters.Add(LocalizedStrings.GetString(2054), LocalizedStrings.GetString(2080));
            parameters.Add(LocalizedStrings.GetString(2090), LocalizedStrings.GetString(2114));
            parameters.Add(LocalizedStrings.GetString(2120), LocalizedStrings.GetString(2146));
            parameters.Add(LocalizedStrings.GetString(2154), LocalizedStrings.GetString(2174));
            // Each call creates another token, separate from the one stored in the startup
            // parameters.
            parameters.Add(LocalizedStrings.GetString(2266), CreateToken());
            Client.ApiResult<Client.ApiToken> result = new Client.WebUtils(Client.DataType.Form).DoPost<Client.ApiResult<Client.ApiToken>>(Config.AppConfigureInfo[LocalizedStrings.GetString(2290)].ToString().Trim() + LocalizedStrings.GetString(2316), parameters, LocalizedStrings.GetString(1202));
            // On any failure the user id is left unchanged and an empty string is returned, which
            // ValidateSession treats as failure.
            if (result.Data != null && result.Status == 1)
            {
                Config.AppStartupParameter.UserId = result.Data.UserId;
                return result.Data.Token;
            }
            return string.Empty;
        }

        void LaunchUpdate()
        {
            // The password was needed only for the token; it is not written to the client's file.
            Config.AppStartupParameter.PassWord = null;
            // The encoded JSON goes into the parent directory of BaseDirectory and is written
            // before the updater process starts.
            Public.ReadcOrReadFile.WriteFile(new DirectoryInfo(Config.BaseDirectory).Parent.FullName + LocalizedStrings.GetString(2332), new Public.Base64Crypt().Encode(Json.JsonConvert.SerializeObject(Config.AppStartupParameter)));
            Client.ProcessHelperer.StartUpdater(false);
            // NotifyStarted runs on a background task, so its two-second wait does not block the
            // WebSocket handler.
            Public.TaskEx.Run(new Action(NotifyStarted));
        }

        static string CreateToken()
        {
            try
            {
                // With length 32, HashKey returns the whole lowercased hash string, not a slice.
                string key = HashKey(LocalizedStrings.GetString(2394), 32);
                int expireMinutes = 900;
                // Expiry is 900 minutes (15 hours) after the local time now, as a Unix timestamp.
                double expires = Client.TimeStampHelper.ConvertToUnixTimestamp(DateTime.Now.AddMinutes(expireMinutes));
                string subject = "";
                IDictionary<string, object> payload = new Dictionary<string, object>()
                {
                    { LocalizedStrings.GetString(2416), expires },
                    { LocalizedStrings.GetString(2426), subject },
                    { LocalizedStrings.GetString(2436), LocalizedStrings.GetString(2446) }
                };
                // The JWT helper's result is cast to a dictionary, and the token is read from it
                // under the same key ValidateSession uses for it.
                return ((Dictionary<string, object>)new ValnetorJwt().CreateToken(null, payload, key))[LocalizedStrings.GetString(1814)].ToString();
            }
            catch
            {
                // Any exception, including a failed cast or missing key, gives an empty token
                // instead of throwing.
                return string.Empty;
            }
        }

        protected string BuildQueryString(Dictionary<string, string> parameters)
        {
            StringBuilder builder = new StringBuilder();
            foreach (KeyValuePair<string, string> pair in parameters)
            {
                builder.AppendFormat(LocalizedStrings.GetString(2480), pair.Key, pair.Value);
            }
            // Trim removes '&' characters from both ends of the joined text; an empty dictionary
            // yields an empty string.
            return builder.ToString().Trim(new char[] { '&' });
        }

        static string HashKey(string text, int length)
        {
            if (length == 16)
            {
                // For length 16, characters 8 to 23 of the lowercased hex hash are returned; any
                // other length returns the whole hash.
                return FormsAuthentication.HashPasswordForStoringInConfigFile(text, LocalizedStrings.GetString(2500)).ToLower().Substring(8, 16);
            }
            return FormsAuthentication.HashPasswordForStoringInConfigFile(text, LocalizedStrings.GetString(2500)).ToLower();
        }

        void NotifyStarted()
        {
            // After a fixed two-second delay, a notice is broadcast to every WebSocket client.
            Thread.Sleep(2000);
            webSocketHost.Broadcast(LocalizedStrings.GetString(2510));
        }
    }
}
