/*
 * Presents an event row with its event group, a thumbnail image, preview and description text,
 * lowercased search text and a localized type caption. The group is looked up from the cache by
 * EventGroup_ID on each access, while the search text is built once and kept in searchInText.
 */
using System;
using DalbeNex.Mobile.Shared.Models;
using Xamarin.Forms;
using DalbeNex.Mobile.App.Shared.Interfaces;
using DalbeNex.Mobile.App.Shared.DataAccess;
using DalbeNex.Mobile.Shared.Properties;

namespace DalbeNex.Mobile.App.Shared.BusinessModels
{
    public class EventRowBM : CongressBMBase<EventRow>
    {
        /// <summary>
        /// Null until SearchInText is first read; after that it holds the lowercased text.
        /// </summary>
        private string searchInText;

        internal EventRowBM(EventRow model) : base(model)
        {
        }

        public EventGroupBM EventGroup
        {
            get
            {
                // A null EventGroup_ID or a missing group gives whatever the cache returns on a
                // miss.
                return CacheManager.Shared.EventGroups.Get(Model.EventGroup_ID).Item;
            }
        }

        public string ImageFileName
        {
            get
            {
                // Uses the same naming as EventGroupBM, so a row and a group with the same ID map
                // to the same file name.
                return "thumbnail"+Model.ID;
            }
        }

        public string ImageFilePath
        {
            get
            {
                return GetFilePathForFileName(ImageFileName);
            }    
        }

        public string ImageAsBase64
        {
            get
            {
                return GetBase64StringForBinary(ImageFilePath);
            }
        }

        public string PreviewText
        {
            // Returns Introduction when it has text and Description otherwise, without removing
            // HTML tags.
            get { return !string.IsNullOrEmpty(Model.Introduction ) ? Model.Introduction : Model.Description; }
        }

        /// <summary>
        /// Gets the formatted body of the event description.
        /// </summary>
        /// <value>The formatted body.</value>
        public string FormattedDescription
        {
            get
            {
                // Tags are stripped here, but not in PreviewText.
                return RemoveHTMLTag(Model.Description);
            }
        }

        public override string SearchInText
        {
            get
            {
                if (searchInText == null)
                {
                    // Null fields become empty, so Title "Panel" with the rest null gives "panel"
                    // followed by three spaces.
                    searchInText = string.Format("{0} {1} {2} {3}", Model.Title ?? string.Empty, Model.NavigationTitle ?? string.Empty, Model.Introduction ?? string.Empty, Model.Description ?? string.Empty).ToLower();
                }
                return searchInText;
            }
        }

        public override string TypeCaption
        {
            get
            {
                return Localization.TypeCaption_EventRow;
            }
        }
    }
}
