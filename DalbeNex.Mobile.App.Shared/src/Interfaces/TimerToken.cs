/*
 * Wraps a Guid that identifies a timer; it is set once in the constructor.
 */
using System;

namespace DalbeNex.Mobile.App.Shared.Interfaces
{
    public class TimerToken
    {
        public Guid TimerGuid { get; private set; }

        public TimerToken(Guid timerGuid)
        {
            TimerGuid = timerGuid;
        }
    }
}
