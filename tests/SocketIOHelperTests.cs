/*
 * Drives the process-wide socket client through one accepted session and one refused session. The
 * first test logs in and saves the returned ids to user settings. It then checks connection
 * events, an echoed event, a catch-all handler, a binary acknowledgement and disconnect. The
 * second test saves an id that no login issued and expects an error event.
 */
using RenlaLin.Brirotra;
using RenlaLin.Properties;
using RenlaLin.Socket;
using System;
using System.Threading.Tasks;
using Xunit;

namespace RenlaLin.Tests
{
    /// <summary>
    /// SocketIOHelper is one client for the whole process, so these tests run one after another.
    /// </summary>
    [Collection("server")]
    public class SocketIOHelperTests
    {
        private static readonly TimeSpan timeout = TimeSpan.FromSeconds(10);

        /// <summary>
        /// Waits for the source or the timeout, whichever finishes first; the assertion fails if
        /// the timeout wins, so reading Result never blocks.
        /// </summary>
        private static async Task<T> within<T>(TaskCompletionSource<T> source)
        {
            Assert.Same(source.Task, await Task.WhenAny(source.Task, Task.Delay(timeout)));
            return source.Task.Result;
        }

        [Fact]
        public async Task connectsWithTheSavedIdsAndRelaysEvents()
        {
            var login = await BrirotraHelper.getInstance().tenantClientLogin("demo", "demo");
            // connect reads its ids from these saved settings, so they must be set before it is
            // called.
            Settings.Default.tenantClientId = login.tenantClientId;
            Settings.Default.tenantAccessTokenId = login.tenantAccessToken.id;

            var socketIOHelper = SocketIOHelper.getInstance();
            var connection = new TaskCompletionSource<bool>();
            var connected = new TaskCompletionSource<bool>();
            var disconnected = new TaskCompletionSource<string>();
            // Handlers go on before connect so no early event is missed, and TrySetResult
            // tolerates the event being raised again.
            socketIOHelper.OnConnection += (sender, e) => connection.TrySetResult(true);
            socketIOHelper.OnConnected += (sender, e) => connected.TrySetResult(true);
            socketIOHelper.OnDisconnected += (sender, e) => disconnected.TrySetResult(e);

            await socketIOHelper.connect();
            await within(connected);
            // OnConnection must already have fired by the time OnConnected completes.
            Assert.True(connection.Task.IsCompleted);
            Assert.True(socketIOHelper.Connected);

            var echoed = new TaskCompletionSource<string>();
            var any = new TaskCompletionSource<string>();
            socketIOHelper.On("echo", response => echoed.TrySetResult(response.GetValue<string>()));
            socketIOHelper.OnAny((eventName, response) => any.TrySetResult(eventName));
            await socketIOHelper.EmitAsync("echo", "hello");
            Assert.Equal("hello", await within(echoed));
            Assert.Equal("echo", await within(any));

            // The bytes travel as a binary attachment both ways.
            var acknowledged = new TaskCompletionSource<byte[]>();
            // The acknowledgement is read at index 1, so the returned bytes are expected as its
            // second value.
            await socketIOHelper.EmitAsync("ask", response => acknowledged.TrySetResult(response.GetValue<byte[]>(1)), "bytes", new byte[] { 1, 2, 3 });
            Assert.Equal(new byte[] { 1, 2, 3 }, await within(acknowledged));

            await socketIOHelper.disconnect();
            await within(disconnected);
            Assert.False(socketIOHelper.Connected);
        }

        [Fact]
        public async Task idsThatNoLoginIssuedAreRefused()
        {
            Settings.Default.tenantClientId = "tenant-client-1";
            // This token id pairs with a real client id but came from no login.
            Settings.Default.tenantAccessTokenId = "never-issued";

            var socketIOHelper = SocketIOHelper.getInstance();
            var error = new TaskCompletionSource<string>();
            socketIOHelper.OnError += (sender, e) => error.TrySetResult(e);

            await socketIOHelper.connect();

            Assert.Equal("No login issued this tenantClientId and tenantAccessTokenId", await within(error));
            Assert.False(socketIOHelper.Connected);
            await socketIOHelper.disconnect();
        }
    }
}
