/*
 * Wraps a Referee model and adds display values derived from it: picture path, base64 image and
 * ImageSource with a fallback file, the referee's events resolved through the link cache, the
 * company, a full name, and a company-and-position line. The event list and the company lookup are
 * computed on first access and stored in fields. Later accesses reuse those stored results instead
 * of querying CacheManager again.
 */
using System;
using System.Linq;
using DalbeNex.Mobile.App.Shared.DataAccess;
using DalbeNex.Mobile.App.Shared.Interfaces;
using DalbeNex.Mobile.Shared.LayoutProperties.ComponentProperties;
using DalbeNex.Mobile.Shared.Models;
using Xamarin.Forms;

namespace DalbeNex.Mobile.App.Shared.BusinessModels
{
    public class RefereeBM : BusinessModelBase<Referee>
    {
        private EventBM[] events = null;
        private CacheResult<CompanyBM> companyCacheResult = null;

        internal RefereeBM(Referee model) : base(model)
        {
        }

        public String PictureFilePath
        {
            get
            {
                return GetFilePathForFileName(Model.PictureID);
            }
        }

        public string PictureAsBase64
        {
            get
            {
                return GetBase64StringForBinary(PictureFilePath);
            }
        }

        /// <summary>
        /// True only when the path is non-empty and the I_IO service reports that the file exists
        /// on the device.
        /// </summary>
        public Boolean IsPictureAvailable
        {
            get
            {
                return !String.IsNullOrEmpty(PictureFilePath) && DependencyService.Get<I_IO>().FileExists(PictureFilePath);
            }
        }

        public ImageSource PictureImageSource
        {
            get
            {
                if (IsPictureAvailable)
                {
                    return ImageSource.FromFile(PictureFilePath);
                }

                // Falls back to the bundled "NoImage.png" whenever the picture file is absent.
                return ImageSource.FromFile("NoImage.png");
            }
        }

        public EventBM[] Events
        {
            get
            {
                // The array is built once and then reused. Each link's EventID is resolved in
                // AllEvents, events not found are dropped, and the rest are sorted by SortName. A
                // referee with no links gets an empty array rather than null.
                if(events == null)
                {
                    CacheResult<Event2RefereeBM[]> event2RefereeCacheResult = CacheManager.Shared.Event2RefereesByRefereeId.Get(Model.ID);

                    if(event2RefereeCacheResult.ItemFound)
                    {
                        events = event2RefereeCacheResult.Item
                            .Select(e2r => CacheManager.Shared.AllEvents.Get(e2r.Model.EventID))
                            .Where(cacheResult => cacheResult.ItemFound)
                            .Select(cacheResult => cacheResult.Item as EventBM)
                            .OrderBy(e => e.SortName)
                            .ToArray(); ;
                    }
                    else
                    {
                        events = new EventBM[0];
                    }
                }

                return events;
            }
        }

        public CompanyBM Company
        {
            get
            {
                // The cache result is stored even when no company was found, so the lookup runs
                // once; in that case the returned Item comes from that not-found result.
                if(companyCacheResult == null)
                {
                    companyCacheResult = CacheManager.Shared.Companies.Get(Model.Company_ID);
                }

                return companyCacheResult.Item;
            }
        }

        public string FullName
        {
            get
            {
                // Blank parts are skipped and the others are trimmed; Title and FirstName carry a
                // trailing space. Example: Title "Dr", FirstName "A", blank LastName gives "Dr A "
                // with a trailing space.
                return (!String.IsNullOrWhiteSpace(Model.Title) ? Model.Title.Trim() + " " : String.Empty)
                    + (!String.IsNullOrWhiteSpace(Model.FirstName) ? Model.FirstName.Trim() + " " : String.Empty)
                    + (!String.IsNullOrWhiteSpace(Model.LastName) ? Model.LastName.Trim() : String.Empty);
            }
        }

        public string CompanyNameAndPosition
        {
            get
            {
                string concatenated = string.Empty;

                if (Company != null && !String.IsNullOrWhiteSpace(Company.Model.Name))
                {
                    concatenated += Company.Model.Name.Trim();
                }

                if (!String.IsNullOrWhiteSpace(Model.Function))
                {
                    // The ", " separator is added only when a company name came first. Company "X"
                    // with function "Y" gives "X, Y", function alone gives "Y", and neither gives
                    // an empty string.
                    concatenated += !String.IsNullOrWhiteSpace(concatenated)
                        ? ", " + Model.Function.Trim()
                        : Model.Function.Trim();
                }

                return concatenated;
            }
        }
    }
}
