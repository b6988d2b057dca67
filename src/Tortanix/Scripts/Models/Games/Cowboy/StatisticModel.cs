/*
 * A total count and a list of per-spin rows, each holding spin, account and room ids, raw slot,
 * prize and line strings, and a prize total.
 */
using System.Collections.Generic;

namespace Tortanix.Scripts.Models.Games.Cowboy
{
	public class StatisticModel
	{
		public class Data
		{
			public long spinID
			{
				get;
				set;
			}

			public long accountID
			{
				get;
				set;
			}

			public string nickname
			{
				get;
				set;
			}

			public string slotsData
			{
				get;
				set;
			}

			public string prizeData
			{
				get;
				set;
			}

			public string lineData
			{
				get;
				set;
			}

			public int roomID
			{
				get;
				set;
			}

			public long totalPrizeValue
			{
				get;
				set;
			}

			/// <summary>
			/// Kept as text; no date parsing happens here.
			/// </summary>
			public string createdDate
			{
				get;
				set;
			}

			public string description
			{
				get;
				set;
			}
		}

		/// <summary>
		/// Set independently of results, so it need not equal results.Count.
		/// </summary>
		public int total
		{
			get;
			set;
		}

		public List<Data> results
		{
			get;
			set;
		}
	}
}
