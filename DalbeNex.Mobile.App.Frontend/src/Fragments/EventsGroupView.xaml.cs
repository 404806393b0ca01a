using System;
using System.Collections.Generic;
using System.Linq;

using Xamarin.Forms;

using DalbeNex.Mobile.App.Frontend.Pages;
using DalbeNex.Mobile.App.Frontend.ViewModels;
using DalbeNex.Mobile.App.Frontend.Properties;
using DalbeNex.Mobile.App.Shared.BusinessModels;

namespace DalbeNex.Mobile.App.Frontend.Fragments
{
    /// <summary>
    /// Displays a list of groups or events without parent
    /// </summary>
    public partial class EventsGroupView : PageFragmentBase, I_PageFragment
    {
        /// <summary>
        /// Contains list of EventGroups and NoGroupEvents
        /// </summary>
        private EventsGroupViewVM ViewModel;
        
        private EventsGroupView(EventsGroupViewVM viewModel) : base(viewModel)
        {
            ViewModel = viewModel;
            InitializeComponent();
        }

        /// <summary>
        /// Factory function to create a new <see cref="EventsGroupView"/>
        /// </summary>
        /// <param name="viewModel">List of EventGroups and NoGroupList</param>
        /// <returns>New instance of <see cref="EventsGroupView"/></returns>
        public static EventsGroupView Create(EventsGroupViewVM viewModel)
        {
            // The constructor is private, so views are only created through this method.
            return new EventsGroupView(viewModel);
        }

        /***
         * Creates the grids and include them into the ScrollView
         ***/
        private void BuildGrids(PageOrientation orientation)
        {
            Grid grid = new Grid();
            Grid groupTileGrid = BuildGroupGrid();
            Grid listGrid = BuildNoGroupGrid();

            //Landscape
            if (orientation == PageOrientation.Landscape)
            {
                // Tiles get three fifths of the width and the list two fifths. For 500 units that
                // is 300 and 200, before margins.
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(3, GridUnitType.Star) });
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(2, GridUnitType.Star) });

                // The inner edges get no margin, so the two columns meet without a doubled gap.
                groupTileGrid.Margin = new Thickness(5, 5, 0, 5);
                listGrid.Margin = new Thickness(0, 5, 5, 5);
                grid.Children.Add(groupTileGrid, 0, 0);
                grid.Children.Add(listGrid, 1, 0);

            }
            //Potrait
            else
            {
                // Auto rows take the full fixed heights of both grids, and the surrounding
                // ScrollView scrolls when they overflow.
                grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
                grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });

                // The shared edge between the stacked grids gets no margin, for the same reason as
                // in landscape.
                groupTileGrid.Margin = new Thickness(5, 5, 5, 0);
                listGrid.Margin = new Thickness(5, 0, 5, 5);
                grid.Children.Add(groupTileGrid, 0, 0);
                grid.Children.Add(listGrid, 0, 1);
            }

            // Replacing the content drops the previous grid and its tiles. Each orientation change
            // therefore rebuilds everything from the current view model lists.
            GridScrollView.Content = grid;
        }

        /**
         * Creates a 2-cols grid with the EventGroups
         **/
        private Grid BuildGroupGrid()
        {
            //init row and col definitions
            Grid groupGrid = new Grid();
            groupGrid.ColumnSpacing = 5;     // default for left and right tiles
            groupGrid.RowSpacing = 5;

            //insert col definition
            ColumnDefinitionCollection colDefCol = new ColumnDefinitionCollection();
            colDefCol.Add(new ColumnDefinition());
            colDefCol.Add(new ColumnDefinition());

            //insert row definition
            RowDefinitionCollection rowDefCol = new RowDefinitionCollection();
            // Rounds up so an odd count still gets a row for its last tile: 5 groups give 3 rows,
            // 1 gives 1, 0 gives none.
            for (int i = 0; i < (ViewModel.EventGroups.Count + 1) / 2; i++) {
                rowDefCol.Add(new RowDefinition()
                {
                    Height = 100//maximum height
                });
            }

            //pass that to the grid
            groupGrid.ColumnDefinitions = colDefCol;
            // Rows are defined before filling so that each child's row index refers to an existing
            // row.
            groupGrid.RowDefinitions = rowDefCol;

            //fill it with the tiles
            FillGroupGrid(groupGrid);

            return groupGrid;
        }

        /***
         * Creates one col grid with the NoGroupEvents
         ***/
        private Grid BuildNoGroupGrid()
        {
            //Init row and col definitions
            Grid noGroupGrid = new Grid();
            noGroupGrid.ColumnSpacing = 5;     // default for left and right tiles
            noGroupGrid.RowSpacing = 5;
            
            RowDefinitionCollection rowDefCol = new RowDefinitionCollection();
            for (int i = 0; i < ViewModel.NoGroupsList.Count; i++)
            {
                rowDefCol.Add(new RowDefinition()
                {
                    Height = 56
                });
            }
            // With no events there are no rows, and the list grid stays empty.
            noGroupGrid.RowDefinitions = rowDefCol;

            // No need for an col definition because there is only on
            // which fills all the width it can get.

            //Fill it
            FillNoGroupGrid(noGroupGrid);

            return noGroupGrid;
        }

        /***
         * Fills the Group Grid with the EventGroups row by row,
         * two tiles per row
         ***/
        private void FillGroupGrid(Grid grid)
        {
            int rowCounter = 0;
            for (int i = 0; i < ViewModel.EventGroups.Count; i++)
            {
                EventGroupBM eventGroup = ViewModel.EventGroups[i];
                // calc col and row
                int col = i % 2;
                // Two tiles per row, so index 5 lands in row 2, column 1, and index 4 in row 2,
                // column 0.
                rowCounter = (int)Math.Floor((float)i / 2);
                View tile = BuildTile(eventGroup);
                grid.Children.Add(tile, col, rowCounter);
            }
        }

        private void FillNoGroupGrid(Grid grid)
        {
            int rowDiff = 0;
            for (int i = 0; i < ViewModel.NoGroupsList.Count; i++)
            {
                ICongressBM eventBaseBM = ViewModel.NoGroupsList[i];

                //Build the LineCol and add them to the grid
                View congressListItem = BuildListRow(eventBaseBM);
                // Each event gets its own 56-high row, in list order, spanning the single column.
                grid.Children.Add(congressListItem, 0, rowDiff + i);
            }
        }

        private View BuildTile(EventGroupBM group)
        {
            //Sample StackLayout
            StackLayout stackLayout = new StackLayout
            {
                Padding = new Thickness(5),
                BackgroundColor = App.Shared.GetColor(App.AppResourceColors.SecondaryColor),
            };

            //Gesture Recognizer
            TapGestureRecognizer recognizer = new TapGestureRecognizer();
            // The tapped group travels as the command parameter, so one shared command serves
            // every tile.
            recognizer.Command = ViewModel.GroupTappedCommand;
            recognizer.CommandParameter = group;
            stackLayout.GestureRecognizers.Add(recognizer);

            //The Title
            Label title = new Label
            {
                BackgroundColor = App.Shared.GetColor(App.AppResourceColors.SecondaryColor),
                Text = group.Model.Title,
                TextColor = App.Shared.GetColor(App.AppResourceColors.TextColorLight)
            };
            stackLayout.Children.Add(title);

            //return
            return stackLayout;
        }

        /***
         * Creates a <see cref="StackLayout"/> which acts as a list row
         * with the Congress title and a next arrow
         ***/
        private View BuildListRow(ICongressBM eventBaseBM)
        {
            //Stacklayout as a list item
            StackLayout stackLayout = new StackLayout
            {
                Padding = new Thickness(10, 0, 5, 0),
                BackgroundColor = Color.White,
                Orientation = StackOrientation.Horizontal,
            };

            //TapGesture
            TapGestureRecognizer recognizer = new TapGestureRecognizer();
            // The tapped event travels as the command parameter to the shared command.
            recognizer.Command = ViewModel.SpecialShowTappedCommand;
            recognizer.CommandParameter = eventBaseBM;
            stackLayout.GestureRecognizers.Add(recognizer);

            // get Title from our ICongressBM and render it into a Textlabel
            string titleValue = "";
            // Any ICongressBM that is neither of these types shows an empty title.
            if (eventBaseBM is EventRowBM) { titleValue = ((EventRowBM)eventBaseBM).Model.Title; }
            else if (eventBaseBM is EventBaseBM) { titleValue = ((EventBaseBM)eventBaseBM).Model.Title; }
            else { titleValue = String.Empty; }

            Label title = new Label
            {
                Text = titleValue,
                TextColor = App.Shared.GetColor(App.AppResourceColors.PrimaryColor),
                FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)),
                HorizontalOptions = LayoutOptions.StartAndExpand,
                VerticalTextAlignment = TextAlignment.Center,
                LineBreakMode = LineBreakMode.WordWrap
            };

            //Arrow for next
            Image arrow = new Image
            {
                Source = ImageSource.FromFile("IconDark_Next.png"),
                HorizontalOptions = LayoutOptions.End,
                WidthRequest = 30,
                HeightRequest = 30
            };

            //Add to layout
            stackLayout.Children.Add(title);
            stackLayout.Children.Add(arrow);

            return stackLayout;
        }

        public void SetOrientation(PageOrientation orientation)
        {
            // This is the only place the layout is built, so the scroll view stays empty until an
            // orientation is set.
            BuildGrids(orientation);
        }
    }
}
