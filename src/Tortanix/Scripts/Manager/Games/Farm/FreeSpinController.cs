/*
 * Runs the farm game's free spins as a sub-game under MultiGameManager. When the farm game is not
 * minimized, Show passes the remaining spin count to the free-spin view. When it is minimized,
 * Show sets a flag, spins once through the controller and plays a small-window effect. While that
 * flag is set, returning to the farm main game refreshes the view's remaining count, and StopGame
 * clears the flag and resumes the previous game.
 */
namespace Tortanix.Scripts.Manager.Games.Farm
{
	using UnityEngine;
	using Tortanix.Scripts.Enums;
	using Tortanix.Scripts.Managers.Games.MultiGames;
	using Tortanix.Scripts.Models.Games.Farm;

	public class FreeSpinController : FarmBehaviour, ISubGame
	{
		public bool _isFreeSpinMinimize;

		private bool _isPlaying;

		/// <summary>
		/// Game to return to, set and read only through the explicit ISubGame members.
		/// </summary>
		private ISubGame _lastGame;

		private void OnEnable()
		{
			MultiGameManager.OnShowMainGame += new MultiGameManager.EventShowMainGame(this._onShowMainGame);
		}

		private void OnDisable()
		{
			MultiGameManager.OnShowMainGame -= new MultiGameManager.EventShowMainGame(this._onShowMainGame);
		}

		private void _onShowMainGame(EGame game)
		{
			#region _onShowMainGame
			if (game == EGame.Farm && _isFreeSpinMinimize)
			{
				View.FreeView.SetFreeRemain(Model.TotalFreeSpin);
			}
			#endregion _onShowMainGame
		}

		public void Show()
		{
			#region Show
			if (!BSingleton<FarmManager>.Instance.IsPlayingMinimize)
			{
				View.FreeView.Show(Model.TotalFreeSpin);
			}
			else
			{
				_isFreeSpinMinimize = true;
				Controller.FreeSpinOne();
				View.EffectMinimize.EffectFreeSpin();
			}
			#endregion Show
		}

		public void Hide()
		{
		}

		public void StopGame()
		{
			#region StopGame
			_isFreeSpinMinimize = false;
			BSingleton<FarmManager>.Instance.ResumeLastGame();
			#endregion StopGame
		}

		public void PlayStart()
		{
			this._isPlaying = true;
		}

		public void PlayPause()
		{
			this._isPlaying = false;
		}

		public void PlayResume()
		{
			this._isPlaying = true;
			// Resuming plays one free spin at once instead of waiting for a further call.
			PlayOne();
		}

		public void PlayOne()
		{
			#region PlayOne
			Controller.FreeSpinOne();
			#endregion PlayOne
		}

		public void PlayFast()
		{
		}

		public void PlayStop()
		{
			this._isPlaying = false;
		}

		public bool IsPlaying()
		{
			return this._isPlaying;
		}

		void ISubGame.SetLastGame(ISubGame lastGame)
		{
#region SetLastGame
			_lastGame = lastGame;
#endregion SetLastGame
		}

		ISubGame ISubGame.GetLastGame()
		{
#region GetLastGame
			return _lastGame;
#endregion GetLastGame
		}

		public void PlayLostConnect()
		{
		}
	}
}
