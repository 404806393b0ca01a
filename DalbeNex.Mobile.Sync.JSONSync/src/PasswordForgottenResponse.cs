/*
 * Password-reset status reply, OK or NotRegistered; a missing status reads as OK.
 */
namespace DalbeNex.Mobile.Sync.JSONSync
{
    public class PasswordForgottenResponse
    {
        public PasswordForgottenStatus Status { get; set; }
        public enum PasswordForgottenStatus
        {
            OK, NotRegistered
        }
    }
}
