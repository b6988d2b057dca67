namespace Tortanix.Scripts.Manager.Games.Cowboy
{
	using Newtonsoft.Json;
	using System.Collections.Generic;
	using UnityEngine;
	using Tortanix.Scripts.Models.Games.Cowboy;

	/// <summary>
	/// Trial play: each spin is one line of the trial data file, a GamePlayer result in JSON,
	/// drawn at random.
	/// </summary>
	public class CowboyTrialManager : BSingleton<CowboyTrialManager>
	{
		private TextAsset trialText;

		private List<string> trialList;

		private int count;

		private int index;

		private GamePlayer data;

		private void Start()
		{
			this.LoadTrial();
			this.StartTrial();
		}

		private void LoadTrial()
		{
			this.trialText = BDontDestroySingleton<ResourcesManager>.Instance.LoadFile<TextAsset>("Configs/Cowboy/CowboyTrialConfig");
		}

		public void StartTrial()
		{
			// One JSON GamePlayer result per line; blank lines are left out.
			this.trialList = new List<string>();
			foreach (string line in this.trialText.text.Split('\n'))
			{
				if (line.Trim().Length > 0)
				{
					this.trialList.Add(line);
				}
			}
			this.count = this.trialList.Count;
		}

		public void RandomResult()
		{
			this.index = UnityEngine.Random.Range(0, this.count);
			this.data = JsonConvert.DeserializeObject<GamePlayer>(this.trialList[this.index]);
			CowboyManager.Instance.Model.ResultSpin(this.data);
		}
	}
}
