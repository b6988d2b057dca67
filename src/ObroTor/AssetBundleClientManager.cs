using Tortanix.Scripts.AssetBundle;
using UnityEngine;

namespace ObroTor
{
	/// <summary>
	/// The download of the fishing game's bundle, which the lobby tile starts: whether it is under
	/// way, and stopping it.
	/// </summary>
	public class AssetBundleClientManager
	{
		private const string BundleName = "obrotor";
		private static readonly AssetBundleClientManager instance = new AssetBundleClientManager();

		public static AssetBundleClientManager GetInstance()
		{
			return instance;
		}

		private static string BundleUrl
		{
			get { return GameManager.GameConfig.DomainConfig.AssetBundleUrl + AssetBundleManager.Platform + "/" + BundleName; }
		}

		public bool IsUpdating()
		{
			return AssetBundleManager.GetWWW(BundleUrl) != null;
		}

		public void CancelDownload()
		{
			WWW www = AssetBundleManager.GetWWW(BundleUrl);
			if (www != null) www.Dispose();
		}
	}
}
