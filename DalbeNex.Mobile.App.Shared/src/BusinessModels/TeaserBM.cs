/*
 * Wraps a Teaser model with display-ready values: it resolves the image file with a fallback
 * picture, converts the optional begin, end and event timestamps to Nuremberg time and formats
 * them, and looks up the location name and badge name in the shared CacheManager. Every property
 * is recomputed on each read from Model and the cache, so nothing goes stale, but repeated reads
 * repeat file and cache lookups. Callers should test IsDateAvailable before using the date texts,
 * because missing dates are not reported by those getters.
 */
using System;
using System.Linq;
using DalbeNex.Mobile.App.Shared.DataAccess;
using DalbeNex.Mobile.App.Shared.Interfaces;
using DalbeNex.Mobile.Shared;
using DalbeNex.Mobile.Shared.LayoutProperties.ComponentProperties;
using DalbeNex.Mobile.Shared.Models;
using Xamarin.Forms;

namespace DalbeNex.Mobile.App.Shared.BusinessModels
{
    /// <summary>
    /// Business model for a promotional teaser: image, date parts, times, location, badge and the
    /// sync type of its reference.
    /// </summary>
    public class TeaserBM : BusinessModelBase<Teaser>
    {
        /// <summary>
        /// All derived values are read through the Model handed to the base class.
        /// </summary>
        public TeaserBM(Teaser model) : base(model)
        {
        }

        public ImageSource TeaserImageSource
        {
            get
            {
                // IsImageAvailable rebuilds ImageFilePath and asks the IO service whether the file
                // exists, so a teaser with no ImageId or a deleted file falls back to NoImage.png.
                if (IsImageAvailable)
                {
                    return ImageSource.FromFile(ImageFilePath);
                }

                return ImageSource.FromFile("NoImage.png");
            }
        }

        /// <summary>
        /// Set by the caller; the model does not supply it.
        /// </summary>
        public string TopTitle { get; set; }

        public string ImageFileName
        {
            get
            {
                return Model.ImageId;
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
                // Unlike TeaserImageSource, this does not check IsImageAvailable before reading
                // the path.
                return GetBase64StringForBinary(ImageFilePath);
            }
        }

        public Boolean IsImageAvailable
        {
            get
            {
                // The empty check comes first so an empty path is never passed to the
                // file-existence check.
                return !String.IsNullOrEmpty(ImageFilePath) && DependencyService.Get<I_IO>().FileExists(ImageFilePath);
            }
        }

        public Boolean IsTopTitleAvailable
        {
            get
            {
                return !String.IsNullOrEmpty(TopTitle);
            }
        }

        public Boolean IsDateAvailable
        {
            get
            {
                // The date getters below return default(DateTime) when this is false, so check it
                // before showing a date.
                return Model.EventDate.HasValue;
            }
        }

        public string TeaserEventDay
        {
            get
            {
                // Day of month as two digits, e.g. "07".
                return EventDateNuremberg.ToString("dd");
            }
        }

        public string TeaserEventMonth
        {
            get
            {
                // Abbreviated month in upper case per the current culture, e.g. "MAR".
                return EventDateNuremberg.ToString("MMM").ToUpper();
            }
        }

        public string TeaserBeginAndEndTime
        {
            get
            {
                // Two spaces around the dash are part of the displayed format.
                return TeaserBeginTime + "  -  " + TeaserEndTime;
            }
        }

        private string TeaserEndTime
        {
            get
            {
                // When Begin or End is missing, default(DateTime) reaches the formatter and is
                // shown as a time rather than left blank.
                DateTime endDateTimeNuremberg = EndDateTimeNuremberg;
                return DalbeNex.Mobile.Shared.Models.DateTimeHelper.FormatShortTimeString(endDateTimeNuremberg);
            }
        }

        private string TeaserBeginTime
        {
            get
            {
                DateTime beginDateTimeNuremberg = BeginDateTimeNuremberg;
                return DalbeNex.Mobile.Shared.Models.DateTimeHelper.FormatShortTimeString(beginDateTimeNuremberg);
            }
        }

        public DateTime BeginDateTimeNuremberg
        {
            get
            {
                if (Model.Begin.HasValue)
                {
                    // Model values are epoch milliseconds converted to Nuremberg local time.
                    return DalbeNex.Mobile.Shared.Models.DateTimeHelper.GetNurembergTimeFromMillis(Model.Begin.Value);
                }
                // default(DateTime), 00:00 on 1 January of year 1, marks a missing value; only
                // Model.Begin.HasValue tells it apart from a real time.
                return new DateTime();
            }
        }

        public DateTime EndDateTimeNuremberg
        {
            get
            {
                if (Model.End.HasValue)
                {
                    return DalbeNex.Mobile.Shared.Models.DateTimeHelper.GetNurembergTimeFromMillis(Model.End.Value);
                }
                return new DateTime();
            }
        }

        public DateTime EventDateNuremberg
        {
            get
            {
                if (Model.EventDate.HasValue)
                {
                    return DalbeNex.Mobile.Shared.Models.DateTimeHelper.GetNurembergTimeFromMillis(Model.EventDate.Value);
                }
                return new DateTime();
            }
        }

        public string TeaserLocation
        {
            get
            {
                var locationId = Model.LocationId;
                // Empty name when the location is not cached.
                var locationResult = CacheManager.Shared.Locations.Get(locationId);
                if (locationResult.ItemFound)
                {
                    return locationResult.Item.Model.Name;
                }
                return String.Empty;
            }
        }

        public string TeaserBadgeName
        {
            get
            {
                // IsBadgeAvailable guarantees the decoration is 1 to 4 and that the badge names
                // exist before the lookup below runs.
                if (IsBadgeAvailable)
                {
                    int decoration = Model.Decoration;
                    return BadgeNameByDecoration(decoration);
                }
                return String.Empty;
            }
        }

        public string FormattedContent
        {
            get
            {
                return RemoveHTMLTag(Model.Content);
            }
        }

        public Boolean IsBadgeAvailable
        {
            get
            {
                // Uses the first configuration entry only; an empty collection gives null.
                var badgeNames = CacheManager.Shared.EventplannerConfigurations.GetAll()?.FirstOrDefault()?.Model.BadgeNames;
                int decoration = Model.Decoration;
                // Only decorations 1 to 4 carry a badge; anything else, or missing names, means
                // none.
                if (badgeNames == null || !Enumerable.Range(1, 4).Contains(decoration))
                {
                    return false;
                }
                return true;
            }
        }

        public SyncTypes TeaserSyncType
        {
            get
            {
                // Computed on every read, so an invalid ReferenceType throws here each time the
                // property is accessed, not when the object is built.
                return ReferenceTypeToSyncType();
            }
        }

        private string BadgeNameByDecoration(int decoration)
        {
            // Same lookup as in IsBadgeAvailable, repeated because this method can return only a
            // name, not the fetched dictionary.
            var badgeNames = CacheManager.Shared.EventplannerConfigurations.GetAll()?.FirstOrDefault()?.Model.BadgeNames;
            if (badgeNames == null)
            {
                return String.Empty;
            }

            // These keys must exist in the configured names; a missing key throws.
            switch (decoration)
            {
                // Example: decoration 2 returns the configured text stored under the key
                // ef-LiveDemonstration.
                case 1:
                    return badgeNames["ef-Podiumsdiskussion"];
                case 2:
                    return badgeNames["ef-LiveDemonstration"];
                case 3:
                    return badgeNames["ef-KeynoteSpeaker"];
                case 4:
                    return badgeNames["ef-Workshop"];
                // Not reached from TeaserBadgeName, which only calls this for decorations 1 to 4.
                default:
                    return String.Empty;
            }
        }

        private SyncTypes ReferenceTypeToSyncType()
        {
            // Only values 1 to 7 map to a sync type (CustomURL has none); others throw instead of
            // falling through.
            if (!Enumerable.Range(1, 7).Contains(Model.ReferenceType))
            {
                throw new ArgumentException("Invalid ReferenceType or ReferenceType is out of range.");
            }

            // The int is cast to ReferenceType only after the range check; each case maps to the
            // sync type of the same name, except Vortrag, which maps to SyncTypes.Event.
            switch ((ReferenceType)Model.ReferenceType)
            {
                case ReferenceType.SingleEvent:
                    return SyncTypes.SingleEvent;

                case ReferenceType.EventRow:
                    return SyncTypes.EventRow;

                case ReferenceType.EventGroup:
                    return SyncTypes.EventGroup;

                case ReferenceType.Vortrag:
                    return SyncTypes.Event;

                case ReferenceType.SpecialEvent:
                    return SyncTypes.SpecialEvent;

                case ReferenceType.Referee:
                    return SyncTypes.Referee;

                case ReferenceType.Company:
                    return SyncTypes.Company;

                default:
                    // Reached when a value inside 1 to 7 matches none of the seven cases above.
                    throw new ArgumentException("SyncTypes for the given ReferenceType does not exist.");
            }
        }
    }
}
