/*
 * Reads a list of Data entries from the JSON key d; c has no attribute, so its own name serves as
 * its key.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Tortanix.Scripts.Models.Games.Cowboy
{
	public class FreeTicketModel
	{
		private int _c;

		private List<Data> _data;

		public int c
		{
			get
			{
				return this._c;
			}
			set
			{
				this._c = value;
			}
		}

		[JsonProperty("d")]
		public List<Data> Data
		{
			get
			{
				return this._data;
			}
			set
			{
				this._data = value;
			}
		}
	}
}
