/*
 * Holds the AccessToken parsed from the login endpoint's JSON reply.
 */
namespace DalbeNex.Mobile.Sync.JSONSync
{
    public class LoginResponse
    {
        public string AccessToken { get; set; }
    }
}
