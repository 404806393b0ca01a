/*
 * Shared base for events. It adds a localized type caption, an HTML-free preview and lowercased
 * search text that is built once per instance.
 */
using System;
using DalbeNex.Mobile.Shared.Models;
using DalbeNex.Mobile.Shared.Properties;

namespace DalbeNex.Mobile.App.Shared.BusinessModels
{
    public class EventBaseBM : CongressBMBase<EventBase>
    {
        internal EventBaseBM(EventBase model) : base(model)
        {
        }

        public override string TypeCaption
        {
            get
            {
                return Localization.TypeCaption_Event;
            }
        }

        public string PreviewText
        {
            // Prefers Introduction and falls back to Description when Introduction is null or
            // empty; the chosen text then has its HTML tags removed.
            get { return RemoveHTMLTag(string.IsNullOrEmpty(Model.Introduction) ? Model.Description : Model.Introduction); }
        }

        private string searchInText;
        public override string SearchInText
        {
            get
            {
                if (searchInText == null)
                {
                    // Null fields become empty, so Title "Keynote" with the rest null gives
                    // "keynote" followed by three spaces.
                    searchInText = string.Format("{0} {1} {2} {3}", Model.Title ?? string.Empty, Model.NavigationTitle ?? string.Empty, Model.Introduction ?? string.Empty, Model.Description ?? string.Empty).ToLower();
                }
                return searchInText;
            }
        }
    }
}
