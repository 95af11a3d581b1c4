/*
 * Usage record posted by AIClientService.CreateUsageAsync; Amount and Unit are optional.
 */
namespace SelmeNex.Shared.ApiConnectors.Requests.Client
{
    public sealed class CreateUsageRequest
    {
        public string Feature { get; set; } = default!;

        public double? Amount { get; set; }

        public string Unit { get; set; } = null;
    }
}
