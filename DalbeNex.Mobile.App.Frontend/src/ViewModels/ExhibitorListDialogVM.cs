namespace DalbeNex.Mobile.App.Frontend.ViewModels
{
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows.Input;
    using DalbeNex.Mobile.App.Frontend.Pages;
    using DalbeNex.Mobile.App.Frontend.ViewModels.Bases;
    using DalbeNex.Mobile.App.Shared.BusinessModels;
    using DalbeNex.Mobile.Shared;
    using Xamarin.Forms;

    /// <summary>
    /// The exhibitors of a booth that several share; a tap opens one
    /// </summary>
    public class ExhibitorListDialogVM : ViewModelBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ExhibitorListDialogVM"/> class
        /// </summary>
        /// <param name="booth">The booth</param>
        public ExhibitorListDialogVM(BoothBM booth)
        {
            ListItems = booth.MainExhibitors.Concat(booth.FurtherExhibitors).ToList();
            ExhibitorItemTapped = new Command<ExhibitorBM>(exhibitor => PseudoPageFrame.ChangeAppState(new AppStateInformation()
                .Add(NavInfoKey.SyncType, SyncTypes.ExhibitorDetail)
                .Add(NavInfoKey.SyncItemId, exhibitor.Model.ID)));
        }

        public List<ExhibitorBM> ListItems { get; }

        public ICommand ExhibitorItemTapped { get; }
    }
}
