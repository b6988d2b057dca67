namespace Tortanix.Scripts.Manager.Games.Farm
{
	using Newtonsoft.Json;
	using System;
	using System.Collections.Generic;
	using UnityEngine;
	using Tortanix.Scripts.Models.Games.Farm;

	public class FarmTrialManager : BSingleton<FarmTrialManager>
	{
		private TextAsset trialText;

		private string Ltrial;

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
			this.trialText = BDontDestroySingleton<ResourcesManager>.Instance.LoadFile<TextAsset>("Configs/VQZ/VQZTrialConfig");
		}

		public void StartTrial()
		{
			// One JSON GamePlayer result per line; a trailing newline adds an empty entry that can
			// be picked and fail to deserialize, so the data file ends without one.
			this.Ltrial = this.trialText.text;
			this.trialList = new List<string>();
			this.trialList.AddRange(this.Ltrial.Split(new char[]
			{
				'\n'
			}));
			this.count = this.trialList.Count;
		}

		public void RandomResult()
		{
			// Upper bound is exclusive, so every line index can be picked; an empty list has no
			// valid index.
			this.index = UnityEngine.Random.Range(0, this.count);
			this.data = JsonConvert.DeserializeObject<GamePlayer>(this.trialList[this.index]);
			FarmManager.Instance.Model.ResultSpin(this.data);
		}
	}
}
