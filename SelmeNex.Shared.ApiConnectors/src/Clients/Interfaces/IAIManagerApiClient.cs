namespace SelmeNex.Shared.ApiConnectors.Clients.Interfaces
{
    /// <summary>
    /// Marker interface, so DI can tell the AIManagerApiClient apart from the other REST clients.
    /// </summary>
    public interface IAIManagerApiClient : IRestApiClient
    {
    }
}
