/*
 * Event data for a password request, giving its outcome status and the email it was made for.
 */
using System;

namespace DalbeNex.Mobile.App.Shared.Events
{
	public class RequestPasswordEventArgs : EventArgs
	{
		public enum RequestPasswordEventStatus
		{
			Success,
			Failed_ConnectionProblems,
			Failed_UnknownProblem
		}

		public RequestPasswordEventStatus Status { get; private set; }

		public string Email { get; private set; }

		public RequestPasswordEventArgs(RequestPasswordEventStatus status, string email)
		{
			Status = status;
			Email = email;
		}
	}
}
