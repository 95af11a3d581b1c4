namespace SelmeNex.Shared.ApiConnectors.Clients.Interfaces
{
    /// <summary>
    /// Marker interface, so DI can tell the AIClientApiClient apart from the other REST clients.
    /// </summary>
    public interface IAIClientApiClient : IRestApiClient
    {
    }
}
