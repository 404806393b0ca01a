/*
 * Infers the current hall, as an area id, from the last five beacon detection sets. Each
 * AddLocationBeacons call queues one snapshot, drops the oldest beyond five and rescores the
 * areas, favouring newer snapshots and stronger signals. A new winning area raises
 * CurrentHallChanged. All history access goes through historyLock.
 */
using DalbeNex.Mobile.App.Shared.BusinessModels;
using System;
using System.Collections.Generic;
using System.Linq;

namespace DalbeNex.Mobile.App.Shared.Beacons
{
	public class LocationHandler
	{
		public delegate void CurrentHallChangedHandler(LocationHandler sender, CurrentHallChangedEventArgs e);
		public event CurrentHallChangedHandler CurrentHallChanged;

		const int C_BeaconsHistorySize = 5;

		#region Singleton Pattern
		private static LocationHandler S_shared;
		public static LocationHandler Shared
		{
			get
			{
				if (S_shared == null)
					S_shared = new LocationHandler();
				return S_shared;
			}
		}
		#endregion

		private Queue<BeaconDetectionBM[]> detectedBeaconsHistory;
		private object historyLock = new object();

		private string currentHallId;
		public string CurrentHallId
		{
			get { return currentHallId; }
			private set
			{
				// The event fires only on a real change, so repeated identical results raise
				// nothing; from Add or Reset, handlers run while historyLock is held.
				if (currentHallId != value)
				{
					currentHallId = value;

					CurrentHallChanged?.Invoke(this, new CurrentHallChangedEventArgs(currentHallId));
				}
			}
		}

		LocationHandler()
		{
			detectedBeaconsHistory = new Queue<BeaconDetectionBM[]>(C_BeaconsHistorySize);
			// Starting from null this counts as a change, but no handler can be attached yet, so
			// nothing is raised.
			CurrentHallId = string.Empty;
		}

		public void AddLocationBeacons(IEnumerable<BeaconDetectionBM> detectedBeacons)
		{
			lock (historyLock)
			{
				detectedBeaconsHistory.Enqueue(detectedBeacons.ToArray());

				while (detectedBeaconsHistory.Count > C_BeaconsHistorySize)
				{
					detectedBeaconsHistory.Dequeue();
				}

				CurrentHallId = ResolveCurrentHallId();
			}
		}

		public void ResetLocationHistory()
		{
			lock (historyLock)
			{
				detectedBeaconsHistory.Clear();
				CurrentHallId = string.Empty;
			}
		}

		string ResolveCurrentHallId()
		{
			// Monitor locks are reentrant, so taking historyLock again when called from
			// AddLocationBeacons does not deadlock.
			lock (historyLock)
			{
				Dictionary<string, double> areaScores = new Dictionary<string, double>();

				var beaconSets = detectedBeaconsHistory.ToArray();

				for (int h = 0; h < beaconSets.Length; h++)
				{
					// Queue order is oldest first, so weights rise with recency: with 5 snapshots
					// the oldest (h=0) gets 0.2 and the newest 1.0.
					double areaScoreMultiplier = (double)1 / beaconSets.Length * (h + 1);

					foreach (var beacon in beaconSets[h])
					{
						string areaId = beacon.Beacon.Model.AreaId;

						// Beacons without an area id are skipped; if none in the history has one,
						// the result is an empty string.
						if (!string.IsNullOrWhiteSpace(areaId))
						{
							double areaScore = (Math.Pow(10, beacon.SignalStrengthDecibel / 20)) * areaScoreMultiplier;

							if (!areaScores.ContainsKey(areaId))
							{
								areaScores.Add(areaId, areaScore);
							}
							else
							{
								areaScores[areaId] += areaScore;
							}
						}
					}
				}

				if (areaScores.Count > 0)
				{
					// The highest total wins; on equal totals the later pair in enumeration order
					// is kept.
					var bestMatching = areaScores.Aggregate((l, r) => l.Value > r.Value ? l : r);

					return bestMatching.Key;
				}

				return string.Empty;
			}
		}
	}
}
