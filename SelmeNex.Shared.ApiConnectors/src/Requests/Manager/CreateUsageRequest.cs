/*
 * Same shape as the client-side usage request, but not sealed, so it can be subclassed.
 */
namespace SelmeNex.Shared.ApiConnectors.Requests.Manager
{
    public class CreateUsageRequest
    {
        public string Feature { get; set; } = default!;

        public double? Amount { get; set; }

        public string Unit { get; set; } = null;
    }
}
