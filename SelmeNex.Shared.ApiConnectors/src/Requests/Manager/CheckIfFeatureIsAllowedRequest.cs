/*
 * Asks about a feature by name; the nullable ClientId may be left unset.
 */
using SelmeNex.Shared.Enums;

namespace SelmeNex.Shared.ApiConnectors.Requests.Manager
{
    public sealed class CheckIfFeatureIsAllowedRequest
    {
        public Guid? ClientId { get; set; }

        public string Feature { get; set; } = default!;
    }
}
