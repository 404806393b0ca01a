/*
 * Login outcome event data: a status, plus an access token alongside the inherited email and
 * password.
 */
namespace DalbeNex.Mobile.App.Shared.Events
{
	public class LoginEventArgs : AccountEventArgs
	{
		public enum LoginEventStatus
		{
			Success,
			Failed_WrongCredentials,
			Failed_ConnectionProblems,
			Failed_UnknownProblem
		}

		public LoginEventStatus Status { get; private set; }

		public string AccessToken { get; private set;}

		public LoginEventArgs(LoginEventStatus status, string accessToken, string email, string password) : base(email, password)
		{
			Status = status;
			AccessToken = accessToken;
		}
	}
}
