/*
 * Carries a list of ints named listJackpot and a string obj, both held exactly as given with no
 * parsing, and null until assigned.
 */
using System.Collections.Generic;

namespace Tortanix.Scripts.Models.Games.Cowboy
{
	public class JackpotAllData
	{
		private List<int> _listJackpot;

		private string _obj;

		public List<int> listJackpot
		{
			get
			{
				return this._listJackpot;
			}
			set
			{
				this._listJackpot = value;
			}
		}

		public string obj
		{
			get
			{
				return this._obj;
			}
			set
			{
				this._obj = value;
			}
		}
	}
}
