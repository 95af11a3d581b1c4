/*
 * Returned by CreateUserAsync; carries only the new user's Guid.
 */
namespace SelmeNex.Shared.ApiConnectors.Response.Client
{
	public sealed class CreateUserResponse
	{
		public Guid Id { get; set; }
	}
}
