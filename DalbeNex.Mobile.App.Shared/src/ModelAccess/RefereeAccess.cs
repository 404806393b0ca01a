/*
 * Loads referees, companies and event-referee links from the Lucene index as business models, and
 * builds the sorted, filtered referee list for display. GetReferees(filter) reads the referees
 * first and then only the companies they refer to. It pairs each referee with its company and
 * finally drops entries that do not match the filter. Each index read opens its own reader and
 * disposes it before the next read starts.
 */
using System.Collections.Generic;
using System.Linq;
using DalbeNex.Mobile.App.Shared.BusinessModels;
using DalbeNex.Mobile.App.Shared.DataAccess;
using DalbeNex.Mobile.Shared.Models;

namespace DalbeNex.Mobile.App.Shared.ModelAccess
{
    public class RefereeAccess
    {
        public static RefereeAccess Shared { get; private set; }

        static RefereeAccess()
        {
            Shared = new RefereeAccess();
        }

        internal RefereeBM[] GetReferees()
        {
			using (var reader = LuceneDataManager.Shared.GetReader(typeof(DalbeNex.Mobile.Shared.Models.Referee)))
			{
				return LuceneDataAccess.GetAll<DalbeNex.Mobile.Shared.Models.Referee>(reader)
				    .Select(
					(e) =>
					{
						return new RefereeBM(e);
					}
					)
				.ToArray();
			}
        }

        internal CompanyBM[] GetCompanies()
        {
			using (var reader = LuceneDataManager.Shared.GetReader(typeof(DalbeNex.Mobile.Shared.Models.Company)))
			{
				return LuceneDataAccess.GetAll<DalbeNex.Mobile.Shared.Models.Company>(reader)
				    .Select(
					(e) =>
					{
						return new CompanyBM(e);
					}
					)
				.ToArray();
			}
        }
        internal Event2RefereeBM[] GetEvent2Referees()
        {
			using (var reader = LuceneDataManager.Shared.GetReader(typeof(DalbeNex.Mobile.Shared.Models.EventReferee)))
			{
				return LuceneDataAccess.GetAll<DalbeNex.Mobile.Shared.Models.EventReferee>(reader)
				    .Select(
					(e) =>
					{
						return new Event2RefereeBM(e);
					}
					)
				.ToArray();
			}
        }

        /// <summary>
        /// A null or blank filter returns every referee. Otherwise matching ignores case and any
        /// spaces around the filter. The InternalSortName order is kept because RemoveAll preserves
        /// the order of the remaining items.
        /// </summary>
        public List<RefereeData> GetReferees(string filter)
        {
            Referee[] referees;
            using (var reader = LuceneDataManager.Shared.GetReader(typeof(DalbeNex.Mobile.Shared.Models.Referee)))
            {
                referees=LuceneDataAccess.GetAll<DalbeNex.Mobile.Shared.Models.Referee>(reader)
                    .OrderBy((r)=>r.InternalSortName)
                    .ToArray();
            }

            Dictionary<string,Company> companies;

            using (var reader = LuceneDataManager.Shared.GetReader(typeof(DalbeNex.Mobile.Shared.Models.Company)))
            {
                // Only companies referenced by some referee are kept. ToDictionary throws if two
                // kept companies share an ID.
                HashSet<string> companyIds=new HashSet<string>(referees.Select((r)=>r.Company_ID));
                companies=LuceneDataAccess.GetAll<DalbeNex.Mobile.Shared.Models.Company>(reader)
                                          .Where((c)=>companyIds.Contains(c.ID))
                                          .ToDictionary((c)=>c.ID);
            }

            var data=new List<RefereeData>();
            foreach (var referee in referees)
            {
                Company c;
                data.Add(
                    new RefereeData
                        {
                            Referee = referee,
                            Company = referee.Company_ID != null && companies.TryGetValue(referee.Company_ID, out c) ? c : null
                        }
                    );
            }

            if (!string.IsNullOrWhiteSpace(filter))
            {
                filter = filter.ToLower().Trim();
                // An entry survives if the filter occurs in its company name, first name or last
                // name. Example: the filter " An " becomes "an" and keeps a referee whose first
                // name is "Anna".
                data.RemoveAll((d) => !(d.Company != null && d.Company.Name != null && d.Company.Name.ToLower().Contains(filter)) // remove if company name does not contain filter string
                                      && !(d.Referee.FirstName!=null && d.Referee.FirstName.ToLower().Contains(filter)) // remove if first name does not contain filter string
										&& !(d.Referee.LastName != null && d.Referee.LastName.ToLower().Contains(filter)) // remove if last name does not contain filter string
                    );
            }

            return data;
        }
    }
}
