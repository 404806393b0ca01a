/*
 * Business model for a SingleEvent, exposed through the event, congress and timed-event
 * interfaces. The explicit Model properties return the model typed as EventBase and TimedEvent.
 * Location and EventGroup are looked up in CacheManager on every access rather than stored. Image
 * path and base64 come from ThumbnailId through base-class helpers, and the description is
 * returned with HTML tags removed.
 */
using DalbeNex.Mobile.App.Shared.DataAccess;
using DalbeNex.Mobile.App.Shared.Interfaces;
using DalbeNex.Mobile.Shared.LayoutProperties.ComponentProperties;
using DalbeNex.Mobile.Shared.Models;
namespace DalbeNex.Mobile.App.Shared.BusinessModels
{
    public class SingleEventBM : EventBaseBM, IEventBM, ICongressBM, ITimedEventBM
    {
        internal SingleEventBM(SingleEvent model) : base(model)
        {
        }

        EventBase IEventBM.Model
        {
            get { return Model; }
        }

        TimedEvent ITimedEventBM.Model
        {
            // The as cast gives null whenever the model is not a TimedEvent.
            get { return Model as TimedEvent; }
        }

        public LocationBM Location
        {
            get
            {
                // Returns the Item of the cache result without checking whether the location was
                // found.
                return CacheManager.Shared.Locations.Get((Model as TimedEvent).Location_ID).Item;
            }
        }

        public EventGroupBM EventGroup
        {
            get
            {
                return CacheManager.Shared.EventGroups.Get((Model as SingleEvent).EventGroup_ID).Item;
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
                // Removes HTML tags from the stored description so it can be shown as plain text.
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
