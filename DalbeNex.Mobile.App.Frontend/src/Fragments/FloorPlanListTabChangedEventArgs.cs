/*
 * Carries the plan list tab that became selected to handlers of a tab change event.
 */
using System;
using DalbeNex.Mobile.App.Frontend.PseudoPages;

namespace DalbeNex.Mobile.App.Frontend.Fragments {
    public class FloorPlanListTabChangedEventArgs : EventArgs {
        /// <summary>
        /// Writable public field, so a handler can change the tab seen by handlers invoked later.
        /// </summary>
        public PlanListTab SelectedTab;

        public FloorPlanListTabChangedEventArgs(PlanListTab tab) {
            SelectedTab = tab;
        }
    }
}
