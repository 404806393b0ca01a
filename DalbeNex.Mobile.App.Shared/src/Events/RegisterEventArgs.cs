/*
 * Registration outcome event data: a status and an optional custom error message, added to the
 * inherited email and password.
 */
namespace DalbeNex.Mobile.App.Shared.Events
{
	public class RegisterEventArgs : AccountEventArgs
	{
		public enum RegisterEventStatus
		{
			Success,
			Failed_EmailAlreadyInUse,
			Failed_ConnectionProblems,
			Failed_UnknownProblem,
			Failed_PasswordInvalid
		}

		public string CustomErrorMessage { get; private set; }

		public RegisterEventStatus Status { get; private set; }

		public RegisterEventArgs(RegisterEventStatus status, string email, string password, string customErrorMessage = null) : base(email, password)
		{
			Status = status;
			CustomErrorMessage = customErrorMessage;
		}
	}
}
