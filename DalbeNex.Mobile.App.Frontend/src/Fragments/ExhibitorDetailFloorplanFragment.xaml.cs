/*
 * Shows a floorplan for an exhibitor's detail and, after each size change, asks the app state to
 * focus the view model's booth inside the floorplan window's bounds. Resizes are debounced: each
 * run cancels the previous run's pending wait under a lock, so only the last resize within the
 * delay sends a state change.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using DalbeNex.Mobile.App.Frontend.Pages;
using DalbeNex.Mobile.App.Frontend.ViewModels;

namespace DalbeNex.Mobile.App.Frontend.Fragments
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ExhibitorDetailFloorplanFragment : PageFragmentBase, I_PageFragment
    {
        #region "private fields and properies"

        /// <summary>
        /// Debounce delay in milliseconds.
        /// </summary>
        private const int C_delay = 500;
        private CancellationTokenSource delayCancelTokenSource;
        private Object delayLock = new Object();
        #endregion

        #region "constructors"
        private ExhibitorDetailFloorplanFragment(ExhibitorProductDetailVM viewModel) : base(viewModel)
        {
            InitializeComponent();
        }
        #endregion
        
        #region "static members"
        public static ExhibitorDetailFloorplanFragment Create(ExhibitorProductDetailVM viewModel)
        {
            return new ExhibitorDetailFloorplanFragment(viewModel);
        }
        #endregion

        #region "public members"
        public void SetOrientation(PageOrientation orientation)
        {
            (ViewModelBase as ExhibitorProductDetailVM).CurrentOrientation = orientation;
        }
        #endregion

        #region "event handlers"
        protected override void OnSizeAllocated(double width, double height)
        {
            base.OnSizeAllocated(width, height);
            // Runs on a background thread so the blocking wait never holds up layout.
            Task.Run((Action)FocusBoothInFloorplanWindowTask);
        }
        #endregion

        #region "helpers"
        private void FocusBoothInFloorplanWindowTask()
        {
            CancellationToken localCancelToken;

            // lock to get or create the cancellation token
            lock (delayLock)
            {
                // Cancelling wakes the earlier run's WaitOne early, and that run then returns
                // without changing state.
                if (delayCancelTokenSource != null && !delayCancelTokenSource.IsCancellationRequested) { delayCancelTokenSource.Cancel(); }
                delayCancelTokenSource = new CancellationTokenSource();
                localCancelToken = delayCancelTokenSource.Token;
            }
            
            // Blocks for the full delay unless a newer resize cancels this token first.
            localCancelToken.WaitHandle.WaitOne(C_delay);
            
            // handle cancellation with the delay cycle
            if (localCancelToken.IsCancellationRequested == true) { return; }


            // The booth id is null if the view model is not an ExhibitorProductDetailVM.
            PseudoPageFrame.ChangeAppState(
                new AppStateInformation()
                .Add(NavInfoKey.FocusBoothId, (ViewModelBase as ExhibitorProductDetailVM)?.BoothId)
                .Add(NavInfoKey.FocusWindowSize, FloorplanWindow.Bounds)
            );
        }
        #endregion

    }
}
