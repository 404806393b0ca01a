namespace DalbeNex.Mobile.Sync.JSONSync
{
	/// <summary>
	/// Totals from the check call, used to size progress reports before any download starts.
	/// </summary>
	public class SyncCheckResult
	{
		public int TableCount { get; set; }   // total number of table records
		public int TableSize { get; set; }    // total size of all table records

		public int BinaryCount { get; set; }  // total number of binary records
		public int BinarySize { get; set; }   // total size of all binary records

		public SyncCheckResult()
		{
		}
	}
}
