/*
 * Business model for a SpecialEvent, exposed through the event and congress interfaces but not the
 * timed-event one, so it has no location. The event group is looked up in CacheManager on each
 * access. Image path and base64 come from ThumbnailId, the description has HTML tags removed, and
 * the sort name comes from InternalSortName.
 */
using DalbeNex.Mobile.App.Shared.DataAccess;
using DalbeNex.Mobile.App.Shared.Interfaces;
using DalbeNex.Mobile.Shared.LayoutProperties.ComponentProperties;
using DalbeNex.Mobile.Shared.Models;
namespace DalbeNex.Mobile.App.Shared.BusinessModels
{
    public class SpecialEventBM : EventBaseBM, IEventBM, ICongressBM
    {
        internal SpecialEventBM(SpecialEvent model) : base(model)
        {
        }

        EventBase IEventBM.Model
        {
            get { return Model; }
        }

        public EventGroupBM EventGroup
        {
            get
            {
                // Returns the Item of the cache result without checking whether the group was
                // found.
                return CacheManager.Shared.EventGroups.Get((Model as SpecialEvent).EventGroup_ID).Item;
            }
        }

        public string ImageFileName
        {
            get
            {
                return Model.ThumbnailId;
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

        public string FormattedDescription
        {
            get
            {
                return RemoveHTMLTag(Model.Description);
            }
        }

        public string SortName
        {
            get
            {
                return Model.InternalSortName;
            }
        }
    }
}
