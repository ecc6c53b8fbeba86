/*
 * JSON body that TokenService posts to the token endpoint.
 */
using System;

namespace Belnolio.BackOffice.Client.Updater.Models
{
    public class RequestToken
    {
        public string OrganizationNumber { get; set; }

        public Guid Secret { get; set; }
    }
}
