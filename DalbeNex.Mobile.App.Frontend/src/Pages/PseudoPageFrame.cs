namespace DalbeNex.Mobile.App.Frontend.Pages
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using DalbeNex.Mobile.App.Frontend.Properties;
    using DalbeNex.Mobile.App.Frontend.PseudoPages;
    using DalbeNex.Mobile.App.Frontend.ViewModels;
    using DalbeNex.Mobile.App.Shared.DataAccess;
    using DalbeNex.Mobile.App.Shared.LinkHandling;
    using DalbeNex.Mobile.App.Shared.ModelAccess;
    using DalbeNex.Mobile.Shared;
    using Xamarin.Forms;
    using LinkAction = DalbeNex.Mobile.App.Shared.LinkHandling.Action;

    /// <summary>
    /// The application's main page: a top bar (menu button, title, optional icon), a side menu of
    /// the top-level screens and the view of the current pseudo page. Top-level pages stay alive;
    /// grouped pages (details) are stacked over the top-level page until it is shown again.
    /// </summary>
    public class PseudoPageFrame : FlyoutPage
    {
        #region Members

        /// <summary>
        /// Creates the page of a target from the information it was asked for with.
        /// </summary>
        public static readonly Dictionary<NavigationTarget, Func<AppStateInformation, PseudoPageBase>> PageFactories =
            new Dictionary<NavigationTarget, Func<AppStateInformation, PseudoPageBase>>
            {
                { NavigationTarget.StartPage, information => StartPage.Create() },
                { NavigationTarget.Floorplan, information => PlanListPage.Create() },
                { NavigationTarget.ExhibitorDetail, information => ExhibitorProductPseudoPage.Create(NavigationTarget.ExhibitorDetail, information) },
                { NavigationTarget.ProductDetail, information => ExhibitorProductPseudoPage.Create(NavigationTarget.ProductDetail, information) },
                { NavigationTarget.ExhibitorList, information => ExhibitorProductPseudoPage.Create(NavigationTarget.ExhibitorList, information) },
                { NavigationTarget.Events, information => EventsPseudoPage.Create() },
                { NavigationTarget.EventDetail, EventDetailPseudoPage.Create },
                { NavigationTarget.Referees, information => RefereePseudoPage.CreateRefereeListPage(NavigationTarget.Referees) },
                { NavigationTarget.CarFinder, information => CarFinderPseudoPage.Create() },
                { NavigationTarget.CarFinderNote, information => CarFinderNotePseudoPage.Create() },
                { NavigationTarget.CmsPage, CmsPseudoPage.Create },
            };

        /// <summary>
        /// The side menu's targets in their order
        /// </summary>
        private static readonly NavigationTarget[] MenuTargets =
        {
            NavigationTarget.StartPage, NavigationTarget.Floorplan, NavigationTarget.WatchList,
            NavigationTarget.Events, NavigationTarget.CarFinder, NavigationTarget.Referees,
        };

        private static PseudoPageFrame shared;

        /// <summary>
        /// The live top-level pages
        /// </summary>
        private readonly List<PseudoPageBase> pages = new List<PseudoPageBase>();

        /// <summary>
        /// The grouped pages stacked over <see cref="top"/>
        /// </summary>
        private readonly List<PseudoPageBase> group = new List<PseudoPageBase>();

        private PseudoPageBase top;
        private readonly Grid bar;
        private readonly Label title = new Label { TextColor = Color.White, FontSize = 18, VerticalTextAlignment = TextAlignment.Center };
        private readonly Button menuButton = new Button { TextColor = Color.White, BackgroundColor = Color.Transparent };
        private readonly Button optionalButton = new Button { TextColor = Color.White, BackgroundColor = Color.Transparent };
        private readonly ContentView body = new ContentView { VerticalOptions = LayoutOptions.FillAndExpand };

        #endregion

        #region Properties

        /// <summary>
        /// Gets the pseudo page shown now
        /// </summary>
        public PseudoPageBase CurrentPage { get; private set; }

        #endregion

        #region Methods

        /// <summary>
        /// Initializes a new instance of the <see cref="PseudoPageFrame"/> class, showing the start page
        /// </summary>
        public PseudoPageFrame()
        {
            shared = this;
            menuButton.Command = new Command(OnMenuButtonTapped);
            optionalButton.Command = new Command(OnOptionalMenuTapped);
            bar = new Grid
            {
                Padding = new Thickness(5, 0),
                ColumnDefinitions = { new ColumnDefinition { Width = GridLength.Auto }, new ColumnDefinition(), new ColumnDefinition { Width = GridLength.Auto } },
            };
            bar.Children.Add(menuButton, 0, 0);
            bar.Children.Add(title, 1, 0);
            bar.Children.Add(optionalButton, 2, 0);
            Detail = new ContentPage { Content = new StackLayout { Spacing = 0, Children = { bar, body } } };
            BuildMenu();
            Navigate(NavigationTarget.StartPage, new AppStateInformation());
        }

        /// <summary>
        /// Broadcasts a state change to the live pages without leaving the current page. A sync type
        /// with a <see cref="NavInfoKey.SyncItemId"/> opens that object's detail.
        /// </summary>
        /// <param name="information">The information</param>
        public static void ChangeAppState(AppStateInformation information)
        {
            ChangeAppState(NavigationTarget.CurrentActivePage, information);
        }

        /// <summary>
        /// Shows the page of the target, creating it if needed, and broadcasts the information to the
        /// live pages. May be called from any thread.
        /// </summary>
        /// <param name="target">The target; <see cref="NavigationTarget.CurrentActivePage"/> stays on the current page</param>
        /// <param name="information">The information</param>
        public static void ChangeAppState(NavigationTarget target, AppStateInformation information)
        {
            var frame = shared;
            information = information ?? new AppStateInformation();
            if (frame == null)
            {
                return;
            }

            if (Device.IsInvokeRequired)
            {
                Device.BeginInvokeOnMainThread(() => frame.Navigate(target, information));
            }
            else
            {
                frame.Navigate(target, information);
            }
        }

        /// <summary>
        /// Handles a link tapped in a web view
        /// </summary>
        /// <param name="package">The analysed link</param>
        /// <returns>True if the app handled the link and the web view must not load it</returns>
        public static bool HandleLink(LinkActionPackage package)
        {
            switch (package.Action)
            {
                case LinkAction.OpenInWebView:
                    return false;
                case LinkAction.PassToSystem:
                    Device.OpenUri(package.Uri);
                    return true;
                case LinkAction.DirectLinkExhibitor:
                case LinkAction.DirectLinkProduct:
                case LinkAction.DirectLinkEvent:
                    ChangeAppState(new AppStateInformation()
                        .Add(NavInfoKey.SyncType, package.SyncType.Value)
                        .Add(NavInfoKey.SyncItemId, package.Id));
                    return true;
                default:
                    return true;
            }
        }

        /// <summary>
        /// Drops all pages and shows the current top-level target anew, e.g. after a language switch
        /// </summary>
        internal void Rebuild()
        {
            var target = top.Target;
            // Built before the old pages are dropped: what it broadcasts while built finds them, not the fallback.
            top = PageFactories[target](new AppStateInformation());
            var removed = pages.Concat(group).ToList();
            pages.Clear();
            group.Clear();
            pages.Add(top);
            BuildMenu();
            Show(top, target, new AppStateInformation(), removed, null);
        }

        /// <summary>
        /// The page for a sync type that names an object; null for types without a page
        /// </summary>
        private static NavigationTarget? DetailTarget(SyncTypes syncType)
        {
            switch (syncType)
            {
                case SyncTypes.Exhibitor:
                case SyncTypes.ExhibitorDetail:
                    return NavigationTarget.ExhibitorDetail;
                case SyncTypes.Product:
                case SyncTypes.ProductDetail:
                    return NavigationTarget.ProductDetail;
                case SyncTypes.Event:
                case SyncTypes.SingleEvent:
                case SyncTypes.SpecialEvent:
                case SyncTypes.EventRow:
                case SyncTypes.EventGroup:
                    return NavigationTarget.EventDetail;
                case SyncTypes.Hall:
                case SyncTypes.Booth:
                    return NavigationTarget.Floorplan;
                default:
                    return null;
            }
        }

        /// <summary>
        /// Finds or creates the page of the target, stacks or un-stacks groups and shows it
        /// </summary>
        private void Navigate(NavigationTarget target, AppStateInformation information)
        {
            // A notification or a link names an object by SyncItemId; its page reads SyncObjectId.
            var itemId = information.GetValue<string>(NavInfoKey.SyncItemId);
            var detailTarget = information.SyncType != null && itemId != null ? DetailTarget(information.SyncType.Value) : null;
            if (detailTarget != null)
            {
                target = detailTarget.Value;
                information = new AppStateInformation()
                    .Add(NavInfoKey.SyncType, information.SyncType.Value)
                    .Add(NavInfoKey.SyncObjectId, itemId);
            }

            if (target == NavigationTarget.CurrentActivePage)
            {
                target = CurrentPage.Target;
            }

            var page = pages.FirstOrDefault(p => p.Target == target)
                ?? (detailTarget == null && CurrentPage?.Target == target ? CurrentPage : null);
            if (page == null && PageFactories.TryGetValue(target, out var create))
            {
                page = create(information);
            }

            // A target whose screen is not there stays on the current page.
            if (page == null)
            {
                page = CurrentPage;
                target = page.Target;
            }

            var removed = new List<PseudoPageBase>();
            NavigationTarget? closeGroup = null;
            if (page.IsGrouped)
            {
                if (!group.Contains(page))
                {
                    group.Add(page);
                }
            }
            else
            {
                if (group.Count > 0)
                {
                    removed.AddRange(group);
                    group.Clear();
                    closeGroup = top.Target;
                }

                if (!pages.Contains(page))
                {
                    pages.Add(page);
                }

                top = page;
            }

            Show(page, target, information, removed, closeGroup);
        }

        /// <summary>
        /// Makes the page current and notifies the live and the removed pages
        /// </summary>
        private void Show(PseudoPageBase page, NavigationTarget target, AppStateInformation information, List<PseudoPageBase> removed, NavigationTarget? closeGroup)
        {
            var previous = CurrentPage;
            if (previous != null)
            {
                previous.NavigationBarConfiguration.PropertyChanged -= OnNavigationBarChanged;
            }

            CurrentPage = page;
            page.NavigationBarConfiguration.PropertyChanged += OnNavigationBarChanged;
            IsGestureEnabled = page.EnableNavigationPanePanGesture;
            var becameCurrent = page != previous;
            foreach (var livePage in pages.Concat(group).Concat(removed).ToList())
            {
                livePage.NotifyAppStateUpdate(
                    target,
                    information,
                    becameCurrent && livePage == page,
                    becameCurrent && livePage == page && group.Count == 1 && group[0] == page,
                    removed.Contains(livePage),
                    closeGroup);
            }

            // As on a device, the page appears before it is laid out.
            body.Content = page.CurrentOrientationContentView;
            if (information.ContainsKey<bool>(NavInfoKey.NewSyncDataReady))
            {
                // The menu shows the synced captions of the CMS pages.
                BuildMenu();
            }

            OnNavigationBarChanged(null, null);
        }

        /// <summary>
        /// Shows the current page's bar settings
        /// </summary>
        private void OnNavigationBarChanged(object sender, PropertyChangedEventArgs e)
        {
            var config = CurrentPage.NavigationBarConfiguration;
            title.Text = config.Title;
            bar.BackgroundColor = config.BackgroundColor;
            menuButton.Text = CurrentPage.IsGrouped ? "<" : "\u2630";
            optionalButton.IsVisible = config.OptionalMenuType != OptionalMenuTypes.None;
            switch (config.OptionalMenuType)
            {
                case OptionalMenuTypes.Language:
                    var languages = BaseConfigAccess.Shared.SupportedLanguages;
                    optionalButton.Text = languages[(Array.IndexOf(languages, App.Shared.CurrentLanguage) + 1) % languages.Length].ToUpperInvariant();
                    break;
                case OptionalMenuTypes.Notification:
                    optionalButton.Text = "\U0001F514!";
                    break;
                case OptionalMenuTypes.NotificationEmpty:
                    optionalButton.Text = "\U0001F514";
                    break;
            }
        }

        /// <summary>
        /// Opens the side menu, or on a grouped page goes back to the page below
        /// </summary>
        private void OnMenuButtonTapped()
        {
            if (!CurrentPage.IsGrouped)
            {
                IsPresented = !IsPresented;
                return;
            }

            var closing = group[group.Count - 1];
            group.Remove(closing);
            var page = group.LastOrDefault() ?? top;
            Show(page, page.Target, new AppStateInformation(), new List<PseudoPageBase> { closing }, null);
        }

        /// <summary>
        /// The bell starts the sync the last check offered; the language icon switches the language
        /// </summary>
        private void OnOptionalMenuTapped()
        {
            switch (CurrentPage.NavigationBarConfiguration.OptionalMenuType)
            {
                case OptionalMenuTypes.Notification:
                    SyncManager.Shared.StartSync(SyncManager.Shared.SyncUpdateInfo, true);
                    break;
                case OptionalMenuTypes.Language:
                    App.Shared.SwitchLanguage();
                    break;
            }
        }

        /// <summary>
        /// Lists the top-level screens there are pages for
        /// </summary>
        private void BuildMenu()
        {
            var config = BaseConfigAccess.Shared;
            var language = App.Shared.CurrentLanguage;
            var menu = new StackLayout { Padding = 10 };
            foreach (var target in MenuTargets.Where(t => PageFactories.ContainsKey(t == NavigationTarget.WatchList ? NavigationTarget.Floorplan : t)
                && (t != NavigationTarget.Events || config.ShowDynamicEventPlanner)
                && (t != NavigationTarget.Referees || config.ShowReferees)))
            {
                var text = target == NavigationTarget.StartPage ? Localization.PageTitle_Start
                    : target == NavigationTarget.Floorplan ? config.StartPageButtonExhibitorsAndProductsTitle[language]
                    : target == NavigationTarget.WatchList ? Localization.PageTitle_Favourites
                    : target == NavigationTarget.Events ? config.StartPageButtonEventsTitle[language]
                    : target == NavigationTarget.CarFinder ? config.StartPageButtonCarfinderTitle[language]
                    : Localization.PageTitle_RefereeList;
                menu.Children.Add(new Button
                {
                    Text = text,
                    Command = new Command(() =>
                    {
                        IsPresented = false;
                        // The favourites are the plan page in its favourites mode.
                        if (target == NavigationTarget.Floorplan || target == NavigationTarget.WatchList)
                        {
                            ChangeAppState(NavigationTarget.Floorplan, new AppStateInformation().Add(NavInfoKey.PlanListMode,
                                target == NavigationTarget.WatchList ? PlanListMode.Favourites : PlanListMode.Default)
                                .Add(NavInfoKey.FilterCollection, FilterCollectionVM.WithoutCategories()));
                            return;
                        }

                        ChangeAppState(target, new AppStateInformation());
                    }),
                });
            }

            // The static CMS pages the base config puts in the menu
            foreach (var cmsPage in CmsPseudoPage.MenuPages())
            {
                menu.Children.Add(new Button
                {
                    Text = CmsPageVM.CaptionOf(cmsPage),
                    Command = new Command(() =>
                    {
                        IsPresented = false;
                        ChangeAppState(NavigationTarget.CmsPage, new AppStateInformation().Add(NavInfoKey.CmsPage, cmsPage));
                    }),
                });
            }

            Flyout = new ContentPage { Title = config.ExhibitionName[language], Content = new ScrollView { Content = menu } };
        }

        #endregion
    }
}
