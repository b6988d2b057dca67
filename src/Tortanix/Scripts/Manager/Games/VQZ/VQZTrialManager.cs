namespace Tortanix.Scripts.Manager.Games.VQZ
{
	using Newtonsoft.Json;
	using System.Collections.Generic;
	using UnityEngine;
	using Tortanix.Scripts.Models.Games.VQZ;

	/// <summary>
	/// Trial play: each spin is one line of the trial data file, a GamePlayer result in JSON,
	/// drawn at random.
	/// </summary>
	public class VQZTrialManager : BSingleton<VQZTrialManager>
	{
		public const string TrialConfig = "Configs/VQZ/VQZTrialConfig";

		private readonly List<string> _trialList = new List<string>();

		private void Start()
		{
			LoadTrial();
		}

		private void LoadTrial()
		{
			if (_trialList.Count > 0)
			{
				return;
			}
			// One JSON GamePlayer result per line; blank lines are left out.
			TextAsset trialText = BDontDestroySingleton<ResourcesManager>.Instance.LoadFile<TextAsset>(TrialConfig);
			foreach (string line in trialText.text.Split('\n'))
			{
				if (line.Trim().Length > 0)
				{
					_trialList.Add(line);
				}
			}
		}

		public void RandomResult()
		{
			LoadTrial();
			GamePlayer data = JsonConvert.DeserializeObject<GamePlayer>(_trialList[Random.Range(0, _trialList.Count)]);
			VQZManager.Instance.Model.ResultSpin(data);
		}
	}
}
