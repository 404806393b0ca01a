/*
 * Event data carrying the id of the hall that became current; the id is set once in the
 * constructor.
 */
using System;
using DalbeNex.Mobile.App.Shared.BusinessModels;

namespace DalbeNex.Mobile.App.Shared
{
    public class CurrentHallChangedEventArgs : EventArgs
    {
        public string CurrentHallId { get; private set; }

        public CurrentHallChangedEventArgs(string currentHallId)
        {
            CurrentHallId = currentHallId;
        }
    }    
}
