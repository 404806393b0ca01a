/*
 * Holds display data for a referee: the referee record, its company when one was found, and name
 * strings derived from both.
 */
using System;
using DalbeNex.Mobile.App.Shared.BusinessModels;
using DalbeNex.Mobile.Shared;
using DalbeNex.Mobile.Shared.Models;

namespace DalbeNex.Mobile.App.Shared.ModelAccess
{
    /// <summary>
    /// Adds the referee's events to the base display data.
    /// </summary>
    public class RefereeDetailData:RefereeData
    {
        public EventBase[] Events{get;set;}
    }

    public class RefereeData
    {
        public Referee Referee { get; set; }
        public Company Company { get; set; }

        /// <summary>
        /// Joins the trimmed Title, FirstName and LastName and skips blank parts. Referee must be
        /// set before this is read. Example: " Dr.", "" and "Lee " give "Dr. Lee".
        /// </summary>
        public string FullName
        {
            get
            {
                return (!string.IsNullOrWhiteSpace(Referee.Title)?Referee.Title.Trim()+" ":string.Empty)
                       +(!string.IsNullOrWhiteSpace(Referee.FirstName)?Referee.FirstName.Trim()+" ":string.Empty)
                       +(!string.IsNullOrWhiteSpace(Referee.LastName)?Referee.LastName.Trim():string.Empty)
                       ;
            }
        }

        /// <summary>
        /// Company may be null. Example: the name "Alpha" and the function "Chair" give "Alpha,
        /// Chair", and a blank name gives just "Chair".
        /// </summary>
        public string CompanyNameAndPosition
        {
            get
            {
                string value = "";
                if (Company != null && !string.IsNullOrWhiteSpace(Company.Name))
                {
                    value += Company.Name.Trim();
                }
                if (!string.IsNullOrWhiteSpace(Referee.Function))
                {
                    value += !string.IsNullOrWhiteSpace(value) ? ", " + Referee.Function.Trim() : Referee.Function.Trim();
                }
                return value;
            }
        }

    }
}
