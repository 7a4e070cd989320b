/*
 * Paged result of Credential items with a cursor for the next page.
 */
namespace Ixdalin.Sybefen.Services.Models.Credentials
{
    public class CredentialQueryResponse : PagedResponse<Credential>
    {
    }
}
