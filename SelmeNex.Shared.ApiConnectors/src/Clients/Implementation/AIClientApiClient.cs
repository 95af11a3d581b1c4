/*
 * Implements IAIClientApiClient entirely through RestApiClient; the constructor only passes the
 * injected HttpClient to the base.
 */
using SelmeNex.Shared.ApiConnectors.Clients.Interfaces;
using System.Net.Http;

namespace SelmeNex.Shared.ApiConnectors.Clients.Implementation
{
    public sealed class AIClientApiClient
        : RestApiClient, IAIClientApiClient
    {
        public AIClientApiClient(HttpClient http) : base(http) { }
    }
}
