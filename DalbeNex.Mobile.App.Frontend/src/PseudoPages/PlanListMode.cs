namespace DalbeNex.Mobile.App.Frontend.PseudoPages
{
    /// <summary>
    /// What the floor plan page lists
    /// </summary>
    public enum PlanListMode
    {
        Default,
        Favourites,
        NewProducts,
    }
}
