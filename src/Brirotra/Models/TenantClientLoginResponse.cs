/*
 * Shapes the successful login reply: a tenant client id, a realm, a test flag and two access
 * tokens, whose ids the login window stores in settings.
 */
using System;

namespace RenlaLin.Brirotra.Models
{
    public class OrmAccessToken
    {
        public String id { get; set; }

        public long ttl { get; set; }

        public DateTime created { get; set; }

        public String userId { get; set; }
    }

    public class TenantClientLoginResponse
    {
        public String tenantClientId { get; set; }

        public String realm { get; set; }

        public OrmAccessToken masterAccessToken { get; set; }

        public OrmAccessToken tenantAccessToken { get; set; }

        public bool testMode { get; set; }
    }
}
