namespace DalbeNex.Mobile.App.Frontend.PseudoPages {
    /// <summary>
    /// Represents the available tabs of the floor plan summary view.
    /// </summary>
    public enum PlanListTab {
        /// <summary>
        /// In the order of the list's tabs; ExhibitorTab comes first, so it is the default value.
        /// </summary>
        ExhibitorTab, ProductTab, EventsTab
    }
}
