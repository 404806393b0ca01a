/*
 * Two reply types, each with a status enum and an ErrorMessage that defaults to empty rather than
 * null; a missing Status deserializes as OK.
 */
namespace DalbeNex.Mobile.Sync.JSONSync
{
    public class CheckPasswordResponse
    {
        public CheckPasswordStatus Status { get; set; }

        public string ErrorMessage { get; set; } = string.Empty;

        public enum CheckPasswordStatus
        {
            OK, InvalidPassword
        }
    }

    public class RegisterResponse
    {
        public RegisterStatus Status { get; set; }

        public string ErrorMessage { get; set; } = string.Empty;

        public enum RegisterStatus
        {
            OK, EmailAlreadyInUse, InvalidPassword
        }
    }
}
