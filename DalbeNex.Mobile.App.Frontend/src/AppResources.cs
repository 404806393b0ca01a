/*
 * Builds the resource dictionary that App assigns to Resources at start-up and again after a
 * language switch, so the brand colours follow the reloaded base config. Fixed colours sit beside
 * label and button styles made by two helper methods, and each call gives its key its own Style
 * instance. App.GetColor looks entries up by AppResourceColors names, so those keys must stay
 * spelled exactly as the enum members.
 */
namespace DalbeNex.Mobile.App.Frontend
{
    using DalbeNex.Mobile.App.Shared.ModelAccess;
    using Xamarin.Forms;

    /// <summary>
    /// The application-wide colours and styles, under the keys the fragments ask for.
    /// </summary>
    internal static class AppResources
    {
        /// <summary>
        /// Creates the resources; the brand colours come from the base config.
        /// </summary>
        /// <returns>The resource dictionary of the application</returns>
        public static ResourceDictionary Create()
        {
            // Read again on each Create call, after BaseConfigAccess.Reload, so a new language's
            // config can change the brand colours; primary also colours links, titles and both
            // colourless button styles.
            var primary = Color.FromHex(BaseConfigAccess.Shared.PrimaryColor);
            var secondary = Color.FromHex(BaseConfigAccess.Shared.SecondaryColor);
            // text and light are shared by several entries below, so changing either value changes
            // every key built from it.
            var text = Color.FromHex("#333333");
            var light = Color.FromHex("#d3d3d3");
            // Keys must be distinct, because adding the same key twice in this initializer throws
            // while the dictionary is built. Eight-digit hex values carry alpha first, so
            // #80000000 is black at alpha 0x80, about half opacity.
            return new ResourceDictionary
            {
                { "PrimaryColor", primary },
                { "SecondaryColor", secondary },
                { "FavouriteColor", Color.FromHex("#f5a623") },
                { "TextColorLight", Color.White },
                { "AppPageBackground", Color.FromHex("#f2f2f2") },
                { "AppPageDarkBackground", Color.FromHex("#dddddd") },
                { "AppPageLightBackground", Color.White },
                { "AppPageSliderBackground", Color.FromHex("#e6e6e6") },
                { "AppItemBackground", Color.White },
                { "AppBottombarBackground", Color.FromHex("#e6e6e6") },
                { "BackgroundColorDefault", Color.White },
                { "BoxClear", Color.Transparent },
                { "BoxDefaultLight", Color.FromHex("#fafafa") },
                { "CarfinderButtonBgInactive", Color.FromHex("#bbbbbb") },
                { "CarfinderButtonCustomBgColor", text },
                { "DarkBlack", Color.FromHex("#1a1a1a") },
                { "DarkenedTransparent", Color.FromHex("#80000000") },
                { "DialogContentSepearator", light },
                { "EpBoothBackground", Color.FromHex("#e6e6e6") },
                { "EpDetailTitleBackground", Color.White },
                { "LightGray", light },
                { "ListItemSepearator", light },
                { "ListsBackground", Color.White },
                { "ListsSeparatorColor", light },
                { "ListsSeparatorTransparentColor", Color.Transparent },
                { "NoteWarningBackground", Color.FromHex("#fff3cd") },
                { "Transparency", Color.Transparent },
                { "AppBottombarText", Text(14, text) },
                { "BasicTitle", Text(18, text, FontAttributes.Bold) },
                { "ContentSubTitle", Text(14, text, FontAttributes.Bold) },
                { "ContentText", Text(14, text) },
                { "ContentTextAdditional", Text(12, Color.Gray) },
                { "ContentTextAdditionalLink", Text(12, primary) },
                { "ContentTextColored", Text(14, primary) },
                { "ContentTextHeavy", Text(14, text, FontAttributes.Bold) },
                { "ContentTextLink", Text(14, primary) },
                { "ContentTitle", Text(18, primary, FontAttributes.Bold) },
                { "EpBoothNumber", Text(14, text, FontAttributes.Bold) },
                { "EpDetailCategoryTag", Text(12, text) },
                { "EpDetailTitle", Text(18, text, FontAttributes.Bold) },
                { "ListItemAdditionalTitle", Text(12, Color.Gray) },
                { "ListItemBeginTime", Text(14, text, FontAttributes.Bold) },
                { "ListItemDay", Text(22, text, FontAttributes.Bold) },
                { "ListItemDescription", Text(12, text) },
                { "ListItemEndTime", Text(12, Color.Gray) },
                { "ListItemMonth", Text(12, text) },
                { "ListItemSecondaryDescription", Text(12, Color.Gray) },
                { "ListItemTitle", Text(15, text, FontAttributes.Bold) },
                { "ListsGroupTitle", Text(15, text, FontAttributes.Bold) },
                { "NoteDescription", Text(12, text) },
                { "ButtonColored", ButtonStyle(primary, Color.White) },
                { "ButtonColorless", ButtonStyle(Color.Transparent, primary) },
                { "ButtonColorlessFlex", ButtonStyle(Color.Transparent, primary) },
            };
        }

        /// <summary>
        /// A label style
        /// </summary>
        private static Style Text(double size, Color color, FontAttributes attributes = FontAttributes.None)
        {
            // Each style targets Label, so it applies only to labels; FontAttributes stays None
            // when a caller passes no third argument, as ContentText does at size 14 in the text
            // colour.
            return new Style(typeof(Label))
            {
                Setters =
                {
                    new Setter { Property = Label.FontSizeProperty, Value = size },
                    new Setter { Property = Label.TextColorProperty, Value = color },
                    new Setter { Property = Label.FontAttributesProperty, Value = attributes },
                },
            };
        }

        /// <summary>
        /// A button style
        /// </summary>
        private static Style ButtonStyle(Color background, Color textColor)
        {
            // Sets only a Button's background and text colour; with Color.Transparent as the
            // background, as ButtonColorless uses, the button shows just its primary-coloured
            // text.
            return new Style(typeof(Button))
            {
                Setters =
                {
                    new Setter { Property = VisualElement.BackgroundColorProperty, Value = background },
                    new Setter { Property = Button.TextColorProperty, Value = textColor },
                },
            };
        }
    }
}
