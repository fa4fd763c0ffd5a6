/*
 * Body serialized to JSON for the tenant-client login request.
 */
using System;

namespace RenlaLin.Brirotra.Models
{
    public class TenantClientLoginRequest
    {
        public String login { get; set; }

        public String password { get; set; }
    }
}
