/*
 * Checks tenant client login against a running server. Valid credentials return the client id and
 * both token ids, and a bad password surfaces the server's message.
 */
using RenlaLin.Brirotra;
using System;
using System.Threading.Tasks;
using Xunit;

namespace RenlaLin.Tests
{
    /// <summary>
    /// Sharing the server collection with the socket tests makes xUnit run these classes one after
    /// another.
    /// </summary>
    [Collection("server")]
    public class BrirotraHelperTests
    {
        [Fact]
        public async Task knownAccountLogsIn()
        {
            var response = await BrirotraHelper.getInstance().tenantClientLogin("demo", "demo");

            Assert.Equal("tenant-client-1", response.tenantClientId);
            Assert.False(String.IsNullOrEmpty(response.tenantAccessToken.id));
            Assert.False(String.IsNullOrEmpty(response.masterAccessToken.id));
        }

        [Fact]
        public async Task wrongPasswordThrowsTheServersMessage()
        {
            // ThrowsAsync matches the exact Exception type, so a derived exception type would fail
            // here.
            var exception = await Assert.ThrowsAsync<Exception>(() => BrirotraHelper.getInstance().tenantClientLogin("demo", "wrong"));

            Assert.Equal("Wrong login or password", exception.Message);
        }
    }
}
