/*
 * Wraps a remote profile service for sign-in, sign-up, sign-out and password requests, and reports
 * their outcomes through events instead of return values. A single instance, built by the static
 * constructor, owns one ProfileSyncManager created with the configured profile base address. On
 * success, each async method writes the email, or the email and access token, into
 * UserSettingsAccess.Shared, persists it with UserSettingsAccess.Save, and raises its event with a
 * success status. Failures are logged through DebugWriter and turned into failure statuses on the
 * same event. Login and log-off both end by asking the platform notification handler to register
 * for notifications.
 */
using System;
using System.Net;
using System.Threading.Tasks;
using DalbeNex.Mobile.App.Shared.Configuration;
using DalbeNex.Mobile.Sync.JSONSync;
using Xamarin.Forms;
using DalbeNex.Mobile.App.Shared.ModelAccess;
using DalbeNex.Mobile.App.Shared.Events;

namespace DalbeNex.Mobile.App.Shared.DataAccess
{
	/// <summary>
	/// Manages authentification
	/// </summary>
	public class ProfileManager
	{
		/// <summary>
		/// Assigned only in the static constructor and never replaced, so Shared never returns
		/// null.
		/// </summary>
		private static ProfileManager S_shared;

		/// <summary>
		/// Gets the singleton instance of this ProfileManager
		/// </summary>
		/// <value>The singleton instance of this ProfileManager.</value>
		public static ProfileManager Shared
		{
			get
			{
				return S_shared;
			}
		}

		static ProfileManager()
		{
			S_shared = new ProfileManager();
		}

		private ProfileSyncManager webProfileManager;

		private ProfileManager()
		{
			// The profile service address is taken once, when the singleton is built on first use
			// of the type.
			webProfileManager = new ProfileSyncManager(StaticConfig.ProfileBaseUri);
		}

		public delegate void LoginHandler(object sender, LoginEventArgs e);

		public event LoginHandler OnLogin;

		public delegate void RegisterHandler(object sender, RegisterEventArgs e);

		public event RegisterHandler OnRegister;

		public delegate void LogoffHandler(object sender, EventArgs e);

		public event LogoffHandler OnLogoff;

		public delegate void RequestPasswordHandler(object sender, RequestPasswordEventArgs e);

		public event RequestPasswordHandler OnRequestPassword;

		/// <summary>
		/// Settings change only after the server call returns; a failed call leaves the stored
		/// token and email as they were and reports the reason through OnLogin.
		/// </summary>
		public async Task LoginAsync(string email, string password)
		{
			try
			{
				// The platform's device name and the stored device id are sent to the server
				// together with the credentials and the LoginEdbId from base config.
				string deviceName = DependencyService.Get<DalbeNex.Mobile.App.Shared.Interfaces.I_DeviceAccess>().DeviceName;
				string deviceId = UserSettingsAccess.Shared.DeviceID;
                LoginResponse loginResponse = await this.webProfileManager.Login(email, password, 
                    BaseConfigAccess.Shared.LoginEdbId, deviceId, deviceName);
                UserSettingsAccess.Shared.AccessToken = loginResponse.AccessToken;
				UserSettingsAccess.Shared.Email = email;

				UserSettingsAccess.Save(UserSettingsAccess.Shared);

				// Copying the delegate to a local before the null check means a handler
				// unsubscribing on another thread between the check and the call cannot cause a
				// NullReferenceException.
				var onLogin = OnLogin;
				if (onLogin != null)
					onLogin(this, new LoginEventArgs(LoginEventArgs.LoginEventStatus.Success, loginResponse.AccessToken, email, password));
			}
			catch (AggregateException ex)
			{
				// Flatten unwraps nested aggregates, and the loop raises one OnLogin event per
				// inner exception, so a handler can get several failure events for one call. For
				// example, an aggregate holding two WebExceptions produces two
				// Failed_ConnectionProblems events.
				foreach (var innerException in ex.Flatten().InnerExceptions)
				{
					if (innerException is UnauthorizedAccessException)
					{
						var onLogin = OnLogin;
						if (onLogin != null)
							onLogin(this, new LoginEventArgs(LoginEventArgs.LoginEventStatus.Failed_WrongCredentials, null, null, null));
					}
					else if (innerException is WebException)
					{
						DebugWriter.WriteError("Connection problem while trying to Login: {0}", innerException.ToString());
						var onLogin = OnLogin;
						if (onLogin != null)
							onLogin(this, new LoginEventArgs(LoginEventArgs.LoginEventStatus.Failed_ConnectionProblems, null, null, null));
					}
					else
					{
						DebugWriter.WriteError("Unknown problem while trying to Login: {0}", innerException.ToString());
						var onLogin = OnLogin;
						if (onLogin != null)
							onLogin(this, new LoginEventArgs(LoginEventArgs.LoginEventStatus.Failed_UnknownProblem, null, null, null));
					}
				}
			}
			catch (UnauthorizedAccessException)
			{
				// Unlike the other failures, wrong credentials are not logged, and the event
				// carries no token, email or password.
				var onLogin = OnLogin;
				if (onLogin != null)
					onLogin(this, new LoginEventArgs(LoginEventArgs.LoginEventStatus.Failed_WrongCredentials, null, null, null));
			}
			catch (WebException ex)
			{
				DebugWriter.WriteError("Connection problem while trying to Login: {0}", ex.ToString());
				var onLogin = OnLogin;
				if (onLogin != null)
					onLogin(this, new LoginEventArgs(LoginEventArgs.LoginEventStatus.Failed_ConnectionProblems, null, null, null));
			}
			catch (Exception ex)
			{
				DebugWriter.WriteError("Unknown problem while trying to Login: {0}", ex.ToString());
				var onLogin = OnLogin;
				if (onLogin != null)
					onLogin(this, new LoginEventArgs(LoginEventArgs.LoginEventStatus.Failed_UnknownProblem, null, null, null));
			}

			// Runs after success and after any handled failure alike, because every catch above
			// returns normally. It sits outside the try, so an exception here reaches the awaiting
			// caller.
			DependencyService.Get<DalbeNex.Mobile.App.Shared.Interfaces.I_NotificationHandler>().RegisterForNotifications();
		}

		/// <summary>
		/// Clears the session locally and synchronously; unlike the other methods, it makes no
		/// server call.
		/// </summary>
		public void LogOff()
		{
			// The token becomes null but the email becomes an empty string, so code reading Email
			// after log-off sees empty rather than null.
			UserSettingsAccess.Shared.AccessToken = null;
			UserSettingsAccess.Shared.Email = string.Empty;
			UserSettingsAccess.Save(UserSettingsAccess.Shared);

			var onLogoff = OnLogoff;
			if (onLogoff != null)
				onLogoff(this, new EventArgs());

			DependencyService.Get<DalbeNex.Mobile.App.Shared.Interfaces.I_NotificationHandler>().RegisterForNotifications();
		}

		/// <summary>
		/// Only the email is stored on success, never an access token; LoginAsync is the only
		/// method here that sets one.
		/// </summary>
		public async Task RegisterAsync(string email, string password, string language)
		{
			try
			{
				var response = await this.webProfileManager.Register(email, password, BaseConfigAccess.Shared.LoginEdbId, language);

				switch (response.Status)
				{
					case RegisterResponse.RegisterStatus.OK:
						UserSettingsAccess.Shared.Email = email;

						UserSettingsAccess.Save(UserSettingsAccess.Shared);

						var onRegister = OnRegister;
						if (onRegister != null)
							onRegister(this, new RegisterEventArgs(RegisterEventArgs.RegisterEventStatus.Success, email, password, null));
						break;
					case RegisterResponse.RegisterStatus.EmailAlreadyInUse:
						var onRegister2 = OnRegister;
						if (onRegister2 != null)
							onRegister2(this, new RegisterEventArgs(RegisterEventArgs.RegisterEventStatus.Failed_EmailAlreadyInUse, email, password, null));
						break;
					// This failure passes on the server's ErrorMessage but drops email and
					// password, whereas EmailAlreadyInUse passes both back.
					case RegisterResponse.RegisterStatus.InvalidPassword:
						var onRegister3 = OnRegister;
						if (onRegister3 != null)
							onRegister3(this, new RegisterEventArgs(RegisterEventArgs.RegisterEventStatus.Failed_PasswordInvalid, null, null, response.ErrorMessage));
						break;
					// Thrown inside the try, so the catch (Exception) below takes it. An
					// unexpected status therefore ends as a logged Failed_UnknownProblem event,
					// not as an exception to the caller.
					default:
						throw new ArgumentException (string.Format("Encountered unexpected value '{0}' for enumeration type WebProfile.RegisterResponse.RegisterStatus", response.Status.ToString())); 
				}
			}
			catch (AggregateException ex)
			{
				// As in login, each inner exception raises its own event. There is no credentials
				// case here, so an UnauthorizedAccessException counts as an unknown problem.
				foreach (var innerException in ex.Flatten().InnerExceptions)
				{
					if (innerException is WebException)
					{
						DebugWriter.WriteError("Connection problem while trying to Register: {0}", innerException.ToString());
						var onRegister = OnRegister;
						if (onRegister != null)
							onRegister(this, new RegisterEventArgs(RegisterEventArgs.RegisterEventStatus.Failed_ConnectionProblems, null, null, null));
					}
					else
					{
						DebugWriter.WriteError("Unknown problem while trying to Register: {0}", innerException.ToString());
						var onRegister = OnRegister;
						if (onRegister != null)
							onRegister(this, new RegisterEventArgs(RegisterEventArgs.RegisterEventStatus.Failed_UnknownProblem, null, null, null));
					}
				}
			}
			catch (WebException ex)
			{
				DebugWriter.WriteError("Connection problem while trying to Register: {0}", ex.ToString());
				var onRegister = OnRegister;
				if (onRegister != null)
					onRegister(this, new RegisterEventArgs(RegisterEventArgs.RegisterEventStatus.Failed_ConnectionProblems, null, null, null));
			}
			catch (Exception ex)
			{
				DebugWriter.WriteError("Unknown problem while trying to Register: {0}", ex.ToString());
				var onRegister = OnRegister;
				if (onRegister != null)
					onRegister(this, new RegisterEventArgs(RegisterEventArgs.RegisterEventStatus.Failed_UnknownProblem, null, null, null));
			}
		}

		/// <summary>
		/// Every event raised here, failures included, carries the email that was passed in.
		/// </summary>
		public async Task RequestPassword(string email, string language)
		{
			try
			{
				var response = await this.webProfileManager.RequestPassword(email, BaseConfigAccess.Shared.LoginEdbId, language);

				switch (response.Status)
				{
					// EmailUnknown falls through to OK, so handlers receive Success and the email
					// is saved whether or not the server knows the address.
					case RequestPasswordResponse.RequestPasswordStatus.EmailUnknown:
					case RequestPasswordResponse.RequestPasswordStatus.OK:
						UserSettingsAccess.Shared.Email = email;

						UserSettingsAccess.Save(UserSettingsAccess.Shared);

						var onRequestPassword = OnRequestPassword;
						if (onRequestPassword != null)
							onRequestPassword(this, new RequestPasswordEventArgs(RequestPasswordEventArgs.RequestPasswordEventStatus.Success, email));
						break;
					default:
						// Like the registration default, this is caught by the catch (Exception)
						// below and reported as Failed_UnknownProblem.
						throw new ArgumentException (string.Format("Encountered unexpected value '{0}' for enumeration typeWebProfile.RequestPasswordResponse.RequestPasswordStatus", response.Status.ToString())); 
				}
			}
			catch (AggregateException ex)
			{
				foreach (var innerException in ex.Flatten().InnerExceptions)
				{
					if (innerException is WebException)
					{
						DebugWriter.WriteError("Connection problem while trying to request password: {0}",innerException.ToString());
						var onRequestPassword = OnRequestPassword;
						if (onRequestPassword != null)
							onRequestPassword(this, new RequestPasswordEventArgs(RequestPasswordEventArgs.RequestPasswordEventStatus.Failed_ConnectionProblems, email));
					}
					else
					{
						DebugWriter.WriteError("Unknown problem while trying to request password: {0}",innerException.ToString());
						var onRequestPassword = OnRequestPassword;
						if (onRequestPassword != null)
							onRequestPassword(this, new RequestPasswordEventArgs(RequestPasswordEventArgs.RequestPasswordEventStatus.Failed_UnknownProblem, email));
					}
				}
			}
			catch (WebException ex)
			{
				DebugWriter.WriteError("Connection problem while trying to request password: {0}",ex.ToString());
				var onRequestPassword = OnRequestPassword;
				if (onRequestPassword != null)
					onRequestPassword(this, new RequestPasswordEventArgs(RequestPasswordEventArgs.RequestPasswordEventStatus.Failed_ConnectionProblems, email));
			}
			catch (Exception ex)
			{
				DebugWriter.WriteError("Unknown problem while trying to request password: {0}",ex.ToString());
				var onRequestPassword = OnRequestPassword;
				if (onRequestPassword != null)
					onRequestPassword(this, new RequestPasswordEventArgs(RequestPasswordEventArgs.RequestPasswordEventStatus.Failed_UnknownProblem, email));
			}
		}
	}
}
