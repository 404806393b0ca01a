namespace DalbeNex.Mobile.App.Frontend.PseudoPages {
    /// <summary>
    /// Represents the available tabs of the floor plan summary view.
    /// </summary>
    public enum PlanListTab {
        /// <summary>
        /// FloorPlans comes first, so it is the default value; reordering members changes that.
        /// </summary>
        FloorPlans, ExhibitorList
    }
}
