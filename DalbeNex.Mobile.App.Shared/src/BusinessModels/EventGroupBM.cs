/*
 * Presents an event group with a thumbnail image, preview and description text, lowercased search
 * text and a localized type caption, plus a static check on the group cache. The image file name
 * is derived from the group ID and then resolved to a path and to Base64 content through
 * BusinessModelBase.
 */
using System;
using DalbeNex.Mobile.Shared.Models;
using DalbeNex.Mobile.App.Shared.DataAccess;
using Xamarin.Forms;
using DalbeNex.Mobile.App.Shared.Interfaces;
using DalbeNex.Mobile.Shared.Properties;

namespace DalbeNex.Mobile.App.Shared.BusinessModels
{
    public class EventGroupBM : CongressBMBase<EventGroup>
    {
        internal EventGroupBM(EventGroup model) : base(model)
        {
        }

        public string ImageFileName
        {
            get
            {
                // For ID 42 the name is "thumbnail42".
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

        /// <summary>
        /// Gets the formatted body of the event description.
        /// </summary>
        /// <value>The formatted body.</value>
        public string FormattedDescription
        {
            get
            {
                return RemoveHTMLTag(Model.Description);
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
            // Unlike EventBaseBM, this preview keeps any HTML tags in the text.
            get { return !string.IsNullOrEmpty(Model.Introduction) ? Model.Introduction : Model.Description; }
        }

        private string searchInText;
        public override string SearchInText
        {
            get
            {
                if (searchInText == null)
                {
                    // Built once and stored, so later model changes are not reflected; null fields
                    // become empty and the whole string is lowercased.
                    searchInText = string.Format("{0} {1} {2} {3}", Model.Title ?? string.Empty, Model.NavigationTitle ?? string.Empty, Model.Introduction ?? string.Empty, Model.Description ?? string.Empty).ToLower();
                }
                return searchInText;
            }
        }

        public override string TypeCaption
        {
            get
            {
                return Localization.TypeCaption_EventGroup;
            }
        }

        public static bool HasOnlyOtherGroup
        {
            get
            {
                // Count is checked first, so Single only runs when there is exactly one key and
                // cannot throw for zero or several keys.
                return CacheManager.Shared.EventGroups.Count == 1 && System.Linq.Enumerable.Single(CacheManager.Shared.EventGroups.GetAllKeys()) == "__other__";
            }
        }
    }
}
