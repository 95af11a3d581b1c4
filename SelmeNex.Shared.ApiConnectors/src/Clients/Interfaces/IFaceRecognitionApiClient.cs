namespace SelmeNex.Shared.ApiConnectors.Clients.Interfaces
{
    /// <summary>
    /// Marker interface, so DI can tell the FaceRecognitionApiClient apart from the other REST clients.
    /// </summary>
    public interface IFaceRecognitionApiClient : IRestApiClient
    {
    }
}
