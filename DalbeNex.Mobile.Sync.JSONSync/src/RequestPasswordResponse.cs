/*
 * Reply of RequestPassword, OK or EmailUnknown; an absent status reads as OK.
 */
namespace DalbeNex.Mobile.Sync.JSONSync
{
    public class RequestPasswordResponse
    {
        public RequestPasswordStatus Status { get; set; }
        public enum RequestPasswordStatus
        {
            OK, EmailUnknown
        }

    }
}
