/*
 * Wraps a Guid that identifies a thread; it is set once in the constructor.
 */
using System;

namespace DalbeNex.Mobile.App.Shared.Interfaces
{
    public class ThreadToken
    {
        public Guid ThreadGuid { get; private set; }

        public ThreadToken(Guid threadGuid)
        {
            ThreadGuid = threadGuid;
        }
    }
}
