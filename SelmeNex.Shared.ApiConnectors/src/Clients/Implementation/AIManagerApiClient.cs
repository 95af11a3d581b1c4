/*
 * Implements IAIManagerApiClient entirely through RestApiClient; the constructor only passes the
 * injected HttpClient to the base.
 */
using SelmeNex.Shared.ApiConnectors.Clients.Interfaces;
using System.Net.Http;

namespace SelmeNex.Shared.ApiConnectors.Clients.Implementation
{
    public sealed class AIManagerApiClient
        : RestApiClient, IAIManagerApiClient
    {
		public AIManagerApiClient(HttpClient http) : base(http) { }
	}
}
