using System;

namespace RenlaLin.Socket
{
    /// <summary>
    /// The socket.io handshake's auth, serialized with these exact property names.
    /// </summary>
    public class Auth
    {
        public String tenantClientId { get; set; }

        public String tenantAccessTokenId { get; set; }

        public Auth(String tenantClientId, String tenantAccessTokenId)
        {
            this.tenantClientId = tenantClientId;
            this.tenantAccessTokenId = tenantAccessTokenId;
        }
    }
}
