namespace DalbeNex.Mobile.App.Frontend.Resources
{
    using DalbeNex.Mobile.App.Frontend.Fragments;
    using DalbeNex.Mobile.App.Shared.BusinessModels;
    using Xamarin.Forms;

    /// <summary>
    /// Picks a teaser's card by what the teaser has: an image, a date, a time
    /// </summary>
    public class HighlightPageTemplateSelector : DataTemplateSelector
    {
        public DataTemplate TeaserWithImageTemplate { get; set; }

        public DataTemplate TeaserWithoutImageTemplate { get; set; }

        public DataTemplate TeaserWithDateTemplate { get; set; }

        public DataTemplate TeaserWithImageDateTemplate { get; set; }

        public DataTemplate TeaserTimeWithoutDateTemplate { get; set; }

        public DataTemplate TeaserTimeWithImageWithoutDateTemplate { get; set; }

        protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
        {
            var teaser = (TeaserBM)item;
            var hasTime = teaser.Model.Begin.HasValue;
            if (teaser.IsImageAvailable)
            {
                return teaser.IsDateAvailable ? TeaserWithImageDateTemplate : hasTime ? TeaserTimeWithImageWithoutDateTemplate : TeaserWithImageTemplate;
            }

            return teaser.IsDateAvailable ? TeaserWithDateTemplate : hasTime ? TeaserTimeWithoutDateTemplate : TeaserWithoutImageTemplate;
        }
    }

    /// <summary>
    /// A teaser's card. Without image it is the dated card of HighlightPage.CreateHighlightCell
    /// (badge, date, title, time, location), with image the card of
    /// HighlightPage.TeaserCellTemplate (image with badge, title, time, location) whose text part
    /// is the dated card's when there is a date. What the teaser lacks is hidden.
    /// </summary>
    public abstract class TeaserCellBase : ViewCell
    {
        protected TeaserCellBase(bool image, bool date, bool time)
        {
            // badge, then a grid of [date column | title, time, location]
            var datedCard = (Frame)HighlightPage.CreateHighlightCell().View;
            var datedContent = (StackLayout)datedCard.Content;
            var datedGrid = (Grid)datedContent.Children[1];
            datedGrid.Children[0].IsVisible = date;
            ((StackLayout)datedGrid.Children[1]).Children[1].IsVisible = time;
            if (!image)
            {
                View = datedCard;
                return;
            }

            // image with badge, then a grid of [title, time, location]
            var imageCard = (Frame)((ViewCell)new HighlightPage.TeaserCellTemplate().LoadDataTemplate()).View;
            var imageContent = (StackLayout)imageCard.Content;
            if (date)
            {
                datedContent.Children.Remove(datedGrid);
                imageContent.Children.RemoveAt(1);
                imageContent.Children.Add(datedGrid);
            }
            else
            {
                ((Grid)imageContent.Children[1]).Children[1].IsVisible = time;
            }

            View = imageCard;
        }
    }

    public class TeaserWithoutImageCell : TeaserCellBase
    {
        public TeaserWithoutImageCell() : base(false, false, false)
        {
        }
    }

    public class TeaserWithImageCell : TeaserCellBase
    {
        public TeaserWithImageCell() : base(true, false, false)
        {
        }
    }

    public class TeaserTimeWithoutDateCell : TeaserCellBase
    {
        public TeaserTimeWithoutDateCell() : base(false, false, true)
        {
        }
    }

    public class TeaserWithDateCell : TeaserCellBase
    {
        public TeaserWithDateCell() : base(false, true, true)
        {
        }
    }

    public class TeaserTimeWithImageWithoutDateCell : TeaserCellBase
    {
        public TeaserTimeWithImageWithoutDateCell() : base(true, false, true)
        {
        }
    }

    public class TeaserWithImageDateCell : TeaserCellBase
    {
        public TeaserWithImageDateCell() : base(true, true, true)
        {
        }
    }
}
