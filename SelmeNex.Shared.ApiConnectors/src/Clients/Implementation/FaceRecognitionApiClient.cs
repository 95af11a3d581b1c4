/*
 * Implements IFaceRecognitionApiClient through RestApiClient; unlike the other two clients it is
 * not sealed, so it can be subclassed.
 */
using SelmeNex.Shared.ApiConnectors.Clients.Interfaces;
using System.Net.Http;

namespace SelmeNex.Shared.ApiConnectors.Clients.Implementation
{
	public class FaceRecognitionApiClient
		: RestApiClient, IFaceRecognitionApiClient
	{
		public FaceRecognitionApiClient(HttpClient http) : base(http) { }
	}
}
