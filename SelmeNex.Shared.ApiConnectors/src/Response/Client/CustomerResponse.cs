/*
 * One entry of GetCustomerListAsync's result; only the Guid is carried.
 */
namespace SelmeNex.Shared.ApiConnectors.Response.Client
{
    public sealed class CustomerResponse
    {
        public Guid Id { get; set; }
    }
}
