/*
 * Keeps one shared Socket.IO connection to the tenant server and passes its lifecycle events and
 * message subscriptions to the rest of the application. The client is built once in the private
 * constructor, with the path /ws/, WebSocket as its only transport and a Newtonsoft JSON
 * serializer. Its connected, disconnected and error events are raised again as this class's own
 * events. Credentials are not fixed when the client is built: connect reads the client id and
 * tenant token id from settings on each call, so it must run after login has saved them.
 */
using RenlaLin.Properties;
using SocketIOClient;
using System;
using System.Threading.Tasks;

namespace RenlaLin.Socket
{
    public class SocketIOHelper
    {
        private static SocketIOHelper instance = null;

        private SocketIOClient.SocketIO socket = null;

        /// <summary>
        /// Raised at the start of connect with null event args, before the auth is set and before
        /// the connection attempt starts.
        /// </summary>
        public event EventHandler OnConnection;

        public event EventHandler OnConnected;

        public event EventHandler<string> OnDisconnected;

        public event EventHandler<string> OnError;

        /// <summary>
        /// False when no client exists or when the underlying client reports that it is not
        /// connected.
        /// </summary>
        public Boolean Connected
        {
            get
            {
                return socket != null && socket.Connected;
            }
        }

        private SocketIOHelper()
        {
            socket = new SocketIOClient.SocketIO(Resources.tenantUrl, new SocketIOOptions() { Path = "/ws/", Transport = SocketIOClient.Transport.TransportProtocol.WebSocket });

            socket.JsonSerializer = new SocketIOClient.Newtonsoft.Json.NewtonsoftJsonSerializer();

            socket.OnConnected += Socket_OnConnected;
            socket.OnDisconnected += Socket_OnDisconnected;
            socket.OnError += Socket_OnError;
        }

        /// <summary>
        /// Forwards the client's own sender, not this helper, as the event source.
        /// </summary>
        private void Socket_OnConnected(object sender, EventArgs e)
        {
            if (OnConnected != null)
            {
                OnConnected(sender, e);
            }
        }

        private void Socket_OnDisconnected(object sender, string e)
        {
            if (OnDisconnected != null)
            {
                OnDisconnected(sender, e);
            }
        }

        private void Socket_OnError(object sender, string e)
        {
            if (OnError != null)
            {
                OnError(sender, e);
            }
        }

        public static SocketIOHelper getInstance()
        {
            if (instance == null)
            {
                instance = new SocketIOHelper();
            }

            return instance;
        }

        public async Task connect()
        {
            if (OnConnection != null)
            {
                OnConnection(this, null);
            }

            // The auth is rebuilt on every call, so a reconnect after a new login uses the ids
            // stored most recently.
            socket.Options.Auth = new Auth(Settings.Default.tenantClientId, Settings.Default.tenantAccessTokenId);
            await socket.ConnectAsync();
        }

        public async Task disconnect()
        {
            await socket.DisconnectAsync();
        }

        /// <summary>
        /// Disconnects and then connects again. This also reads the stored credentials again and
        /// raises OnConnection once more.
        /// </summary>
        public async Task reconnect()
        {
            await disconnect();
            await connect();
        }

        /// <summary>
        /// Registers a handler for one named server event on the shared client; Off removes
        /// handlers by event name.
        /// </summary>
        public void On(String eventName, Action<SocketIOResponse> callback)
        {
            if (socket != null)
            {
                socket.On(eventName, callback);
            }
        }

        public void Off(String eventName)
        {
            if (socket != null)
            {
                socket.Off(eventName);
            }
        }

        public void OnAny(OnAnyHandler handler)
        {
            if (socket != null)
            {
                socket.OnAny(handler);
            }
        }

        public void PrependAny(OnAnyHandler handler)
        {
            if (socket != null)
            {
                socket.PrependAny(handler);
            }
        }

        public void OffAny(OnAnyHandler handler)
        {
            if (socket != null)
            {
                socket.OffAny(handler);
            }
        }

        /// <summary>
        /// Each EmitAsync overload passes its arguments straight to the client's matching overload,
        /// with or without a cancellation token and an acknowledgement callback.
        /// </summary>
        public async Task EmitAsync(string eventName, params object[] data)
        {
            if (socket != null)
            {
                await socket.EmitAsync(eventName, data);
            }
        }

        public async Task EmitAsync(string eventName, System.Threading.CancellationToken cancellationToken, params object[] data)
        {
            if (socket != null)
            {
                await socket.EmitAsync(eventName, cancellationToken, data);
            }
        }

        public async Task EmitAsync(string eventName, Action<SocketIOResponse> ack, params object[] data)
        {
            if (socket != null)
            {
                await socket.EmitAsync(eventName, ack, data);
            }
        }

        public async Task EmitAsync(string eventName, System.Threading.CancellationToken cancellationToken, Action<SocketIOResponse> ack, params object[] data)
        {
            if (socket != null)
            {
                await socket.EmitAsync(eventName,  cancellationToken, ack, data);
            }
        }
    }
}
