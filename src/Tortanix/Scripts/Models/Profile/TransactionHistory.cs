/*
 * Describes one transaction record with a paired amount and balance for Zon and for Zeni, a
 * service name, a description and an EHistoryType kind.
 */
using System;
using Tortanix.Scripts.Enums.Profile;

namespace Tortanix.Scripts.Models.Profile
{
	public class TransactionHistory
	{
		public long TransID { get; set; }

		/// <summary>
		/// Unlike the string dates of the mail models, this is a DateTime.
		/// </summary>
		public DateTime CreatedTime { get; set; }

		public string ServiceName { get; set; }

		public long ZonAmount { get; set; }

		public long ZeniAmount { get; set; }

		public long ZonBalance { get; set; }

		public long ZeniBalance { get; set; }

		public string Description { get; set; }

		public EHistoryType Type { get; set; }
	}
}
