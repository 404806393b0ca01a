/*
 * Event data carrying the email and password of an account action.
 */
using System;

namespace DalbeNex.Mobile.App.Shared.Events
{
	public class AccountEventArgs : EventArgs
	{
		public string Email { get; private set; }

		public string Password { get; private set; }

		public AccountEventArgs(string email, string password)
		{
			Email = email;
			Password = password;
		}
	}
}
