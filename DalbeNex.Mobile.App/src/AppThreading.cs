using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading;
using DalbeNex.Mobile.App.Shared;
using DalbeNex.Mobile.App.Shared.Interfaces;

namespace DalbeNex.Mobile.App
{
    /// <summary>
    /// Keeps live threads and timers in static maps keyed by a GUID token, so callers never hold
    /// the Thread or Timer object itself.
    /// </summary>
    public class AppThreading : I_AppThreading
    {
        private static Timer S_cleanupTimer;

        static AppThreading()
        {
            // The cleanup timer fires immediately and then every 5000 ms, dropping threads whose
            // state is Stopped so the map does not grow without bound.
            S_cleanupTimer = new Timer(state =>
            {
                try
                {
                    // Dead keys are collected first and removed afterwards, because removing from
                    // the dictionary while enumerating its Keys would throw.
                    List<Guid> deadThreads = new List<Guid>();
                    lock (S_threads)
                    {
                        foreach (Guid threadGuid in S_threads.Keys)
                        {
                            // A thread that was created but never started is Unstarted, not Stopped,
                            // so it stays in the map until it runs and ends.
                            if (S_threads[threadGuid].ThreadState == ThreadState.Stopped)
                            {
                                deadThreads.Add(threadGuid);
                            }
                        }

                        foreach (Guid deadThread in deadThreads)
                        {
                            S_threads.Remove(deadThread);
                        }
                    }
                }
                catch (Exception e)
                {
                    DebugWriter.WriteError("Thread-Cleanup-Timer failed! {0}", e.ToString());
                }
            }, null, 0, 5000);
        }

        /// <summary>
        /// Both maps are plain dictionaries shared by every instance; S_threads is also used by the
        /// cleanup timer, so access to it is done under a lock on S_threads.
        /// </summary>
        private static Dictionary<Guid, Timer> S_timers = new Dictionary<Guid, Timer>();
        private static Dictionary<Guid, Thread> S_threads = new Dictionary<Guid, Thread>();

        /// <summary>
        /// Returns a thread from the given actionrendering. The thread wont start until <see cref="Start"/> gets called.
        /// </summary>
        /// <param name="appThreadStart">Delegate to run on the thread.</param>
        /// <param name="threadCulture">Culture applied to the thread, could be null then the culture behaves like its interited.</param>
        /// <param name="threadUICulture">UI Culture applied to the thread, could be null then the culture behaves like its interited.</param>
        /// <returns>Token which can be used to start or abort the thread.</returns>
        public ThreadToken NewThread(AppThreadStart appThreadStart, CultureInfo threadCulture = null,
            CultureInfo threadUICulture = null)
        {
            var thread = new Thread(new ThreadStart(appThreadStart.Invoke));
            InitThread(thread, threadCulture, threadUICulture);
            ThreadToken token = new ThreadToken(Guid.NewGuid());
            // The GUID is fresh for every call, so Add cannot hit a duplicate key.
            lock (S_threads)
            {
                S_threads.Add(token.ThreadGuid, thread);
            }
            return token;
        }

        /// <summary>
        /// Returns a thread from the given actionrendering. The thread wont start until <see cref="Start"/> gets called.
        /// </summary>
        /// <param name="appThreadStart">Delegate to run on the thread.</param>
        /// <param name="threadCulture">Culture applied to the thread, could be null then the culture behaves like its interited.</param>
        /// <param name="threadUICulture">UI Culture applied to the thread, could be null then the culture behaves like its interited.</param>
        /// <returns>Token which can be used to start or abort the thread.</returns>
        public ThreadToken NewThread(ParameterizedAppThreadStart appThreadStart, CultureInfo threadCulture = null,
            CultureInfo threadUICulture = null)
        {
            Thread thread = new Thread(new ParameterizedThreadStart(appThreadStart.Invoke));
            InitThread(thread, threadCulture, threadUICulture);
            ThreadToken token = new ThreadToken(Guid.NewGuid());
            lock (S_threads)
            {
                S_threads.Add(token.ThreadGuid, thread);
            }
            return token;
        }

        /// <summary>
        /// A null culture leaves the thread's own default in place instead of overwriting it.
        /// </summary>
        private void InitThread(Thread thread, CultureInfo culture, CultureInfo uiCulture)
        {
            if (culture != null)
            {
                thread.CurrentCulture = culture;
            }
            if (uiCulture != null)
            {
                thread.CurrentUICulture = uiCulture;
            }
        }

        /// <summary>
        /// Starts the thread of the given token. So use this token you've got from <see cref="NewThread(AppThreadStart,CultureInfo,CultureInfo)"/>.
        /// </summary>
        /// <param name="token">That is the token you've got from <see cref="NewThread(AppThreadStart,CultureInfo,CultureInfo)"/>.</param>
        public void Start(ThreadToken token)
        {
            // Once the cleanup timer has removed a finished thread, its token no longer resolves
            // and this throws ArgumentException.
            Thread(token).Start();
        }

        /// <summary>
        /// Starts the thread of the given token. So use this token you've got from <see cref="NewThread(ParameterizedAppThreadStart,CultureInfo,CultureInfo)"/>.
        /// </summary>
        /// <param name="token">That is the token you've got from <see cref="NewThread(ParameterizedAppThreadStart,CultureInfo,CultureInfo)"/>.</param>
        /// <param name="parameter">Parameter witch have to match the Parameterized... you've given to <see cref="NewThread(ParameterizedAppThreadStart,CultureInfo,CultureInfo)"/>.</param>
        public void Start(ThreadToken token, object parameter)
        {
            Thread(token).Start(parameter);
        }
        /// <summary>
        /// Aborts the thread of the given token. So use this token you've got from <see cref="NewThread(AppThreadStart,CultureInfo,CultureInfo)"/>.
        /// </summary>
        /// <param name="token">That is the token you've got from <see cref="NewThread(AppThreadStart,CultureInfo,CultureInfo)"/>.</param>
        public void Abort(ThreadToken token)
        {
            // .NET has no Thread.Abort; a thread that sleeps or waits is woken with a ThreadInterruptedException.
            Thread(token).Interrupt();
        }

        /// <summary>
        /// Returns whether the thread of the given token is alive.
        /// </summary>
        /// <param name="token">That is the token you've got from <see cref="NewThread(AppThreadStart,CultureInfo,CultureInfo)"/>.</param>
        /// <returns>True should the thread be still alive.</returns>
        public bool IsAlive(ThreadToken token)
        {
            Thread thread;
            lock (S_threads)
            {
                S_threads.TryGetValue(token.ThreadGuid, out thread);
            }
            return thread != null && thread.IsAlive;
        }

        /// <summary>
        /// Shared lookup for Start and Abort; an unknown or already cleaned-up token
        /// throws instead of returning null.
        /// </summary>
        private Thread Thread(ThreadToken token)
        {
            Thread thread;
            bool found;
            lock (S_threads)
            {
                found = S_threads.TryGetValue(token.ThreadGuid, out thread);
            }
            if (found)
            {
                return thread;
            }
            else
            {
                throw new ArgumentException("No thread found using the passed ThreadToken.", "token");
            }
        }

        /// <summary>
        /// Returns a timer from the given action. If the timer expires execution of the action takes places in an extra Thread.
        /// </summary>
        /// <param name="timerStart">The action to execute when tiemer expires.</param>
        /// <param name="state">The state to pass as parameter to the action.</param>
        /// <param name="dueTime">The time until timer expires.</param>
        /// <param name="period">The period of which timer expires.</param>
        /// <returns>Token to handle timer with.</returns>
        public TimerToken NewTimer(TimerStart timerStart, object state, int dueTime, int period)
        {
            // dueTime and period are in milliseconds as System.Threading.Timer expects; passing
            // Timeout.Infinite as period makes it fire once.
            Timer timer = new Timer(new TimerCallback(timerStart), state, dueTime, period);
            TimerToken token = new TimerToken(Guid.NewGuid());
            S_timers.Add(token.TimerGuid, timer);
            return token;
        }

        /// <summary>
        /// Uses a timer from the given token. So use this token you've got from <see cref="NewTimer"/>.
        /// </summary>
        /// <param name="token">The token to the timer to change</param>
        /// <param name="dueTime">The time until the timer should expire.</param>
        /// <param name="period">The period to repeat the timer after first expiration.</param>
        public void Change(TimerToken token, Int32 dueTime, Int32 period)
        {
            Timer(token).Change(dueTime, period);
        }

        /// <summary>
        /// Disposes a timer from the given token. So use this token you've got from <see cref="NewTimer"/>.
        /// </summary>
        /// <param name="token">The token to the timer to dispose.</param>
        public void Dispose(TimerToken token)
        {
            // The timer is disposed before its entry is removed, so a second Dispose with the same
            // token throws ArgumentException.
            Timer(token).Dispose(); 
            S_timers.Remove(token.TimerGuid);
        }

        private Timer Timer(TimerToken token)
        {
            Timer timer;
            if (S_timers.TryGetValue(token.TimerGuid, out timer))
            {
                return timer;
            }
            else
            {
                throw new ArgumentException("No timer found using the passed TimerToken.", "token");
            }
        }
    }
}
