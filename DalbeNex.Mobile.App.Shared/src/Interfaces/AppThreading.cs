/*
 * Threads and timers are handled through opaque tokens. NewThread and NewTimer return a token, and
 * the other members take that token back. A caller creates a thread, starts it, optionally with a
 * parameter, and can then abort it or ask if it is alive. Timers are changed or disposed by token.
 */
using System.Globalization;

namespace DalbeNex.Mobile.App.Shared.Interfaces
{
	public delegate void AppThreadStart();
	public delegate void ParameterizedAppThreadStart(object parameter);
	public delegate void TimerStart(object state);

	public interface I_AppThreading
	{
		ThreadToken NewThread(AppThreadStart appThreadStart, CultureInfo threadCulture = null, CultureInfo threadUICulture = null);
		ThreadToken NewThread(ParameterizedAppThreadStart appThreadStart, CultureInfo threadCulture = null, CultureInfo threadUICulture = null);
		void Start(ThreadToken token);
		void Start(ThreadToken token, object parameter);
		void Abort(ThreadToken token);
		bool IsAlive(ThreadToken token);

		TimerToken NewTimer(TimerStart timerStart, object state, int dueTime, int period);
		void Change(TimerToken token, int dueTime, int period);
		void Dispose(TimerToken token);
	}
}
