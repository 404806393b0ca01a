/*
 * Declares the index ids that the models' LuceneIndexConfigRef attributes name, plus the base sync
 * contract. That contract is a string ID with a last-modified time in two forms.
 */
using System;

namespace DalbeNex.Mobile.Shared.Models
{
	public enum LuceneIndexConfigId
    {
        SyncDataIndex,
        WatchListDataIndex,
        UserDataIndex
    }

	
	public interface ISyncModel
    {
        string ID
        {
            get;
            set;
        }

        /// <summary>
        /// Long form of the modification time; LastModifiedDateTime is the DateTime form of the
        /// same property pair.
        /// </summary>
        long LastModified
        {
            get;
            set;
        }

        DateTime LastModifiedDateTime
        {
            get;
            set;
        }
    }

        
}
