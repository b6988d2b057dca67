/*
 * Plays the slot game's win overlays: a counting big-win display that can turn into a super win,
 * fixed two-second big and super win displays for server results, and a jackpot overlay that shows
 * a type number and a counted total. Init must run before the show and hide methods, which use the
 * child objects, images and text it finds under this object's transform. The counting path runs
 * from ShowBigwin into the _animateWinningNumber coroutine, which passes the final amount to the
 * controller, signals ShowEffectDone and hides everything. The stop button cuts that loop short by
 * changing the shared _displayedWin and _isPlaying fields, and HideAllEffect also runs at every
 * spin start.
 */
namespace Tortanix.Scripts.Manager.Games.Farm
{
	using System.Collections;
	using UnityEngine;
	using UnityEngine.UI;

	public class EffectView : FarmBehaviour
	{
		private GameObject winEffect;

		private GameObject bigWinEffect;

		private GameObject superWinEffect;

		private GameObject jackpotEffect;

		private GameObject jackpotType_1;

		private GameObject jackpotType_2;

		private GameObject jackpotType_3;

		private Image jackpotHundred;

		private Image jackpotTen;

		private Image jackpotOne;

		/// <summary>
		/// Digit sprites indexed by digit value; ShowJackpotType reads entries 0 to 9, so the array
		/// needs at least ten sprites.
		/// </summary>
		public Sprite[] _spriteNumber;

		/// <summary>
		/// Counter that Init adds to the jackpot total text; both jackpot displays count up on it,
		/// and HideJackpot resets it.
		/// </summary>
		private TextNumberHelper displayTotalWin;

		private Text totalWinText;

		/// <summary>
		/// True while the big-win count runs; the end of the count or the stop button clears it,
		/// and the loop exits on its next check.
		/// </summary>
		private bool _isPlaying;

		/// <summary>
		/// Jackpot amount, kept apart from _last_totalWin, which holds the big and super win
		/// amount.
		/// </summary>
		private long _current_totalWin;

		private long _last_totalWin;

		/// <summary>
		/// Amount the count has reached; the stop button sets it to the full win so the loop
		/// condition fails.
		/// </summary>
		private long _displayedWin;

		/// <summary>
		/// Bet value passed to ShowBigwin; it is the base for the per-tick step and for the 80x and
		/// 150x thresholds.
		/// </summary>
		private long _secAddToDisplay;

		private bool _isJackbotStop;

		private AnimationControl anim;

		private Button stopButton;

		/// <summary>
		/// Finds the children by fixed paths, so a renamed child makes Find return null and Init
		/// throw.
		/// </summary>
		public void Init()
		{
#region INIT
			winEffect = transform.Find("Effect1").gameObject;
			bigWinEffect = winEffect.transform.Find("BigWin").gameObject;
			superWinEffect = winEffect.transform.Find("SuperWin").gameObject;
			jackpotEffect = transform.Find("Effect2").gameObject;
			GameObject typeOne = jackpotEffect.transform.Find("Type_1").gameObject;
			jackpotType_1 = typeOne;
			GameObject typeTwo = jackpotEffect.transform.Find("Type_2").gameObject;
			jackpotType_2 = typeTwo;
			GameObject typeThree = jackpotEffect.transform.Find("Type_3").gameObject;
			jackpotType_3 = typeThree;
			Image component = jackpotType_2.transform.Find("num").GetComponent<Image>();
			jackpotHundred = component;
			Image tenImage = jackpotType_3.transform.Find("num1").GetComponent<Image>();
			jackpotTen = tenImage;
			Image oneImage = jackpotType_3.transform.Find("num2").GetComponent<Image>();
			jackpotOne = oneImage;
			// AddComponent attaches a new helper on each call, so Init is meant to run once per
			// object.
			TextNumberHelper textNumberHelper = jackpotEffect.transform.Find("Congratulation/TxtWinNumber").gameObject.AddComponent<TextNumberHelper>();
			displayTotalWin = textNumberHelper;
			totalWinText = winEffect.transform.Find("TxtWinNumber").GetComponent<Text>();
			Button button = winEffect.transform.Find("StopButton").GetComponent<Button>();
			stopButton = button;
			stopButton.onClick.AddListener(_onClickStop);
			anim = winEffect.GetComponent<AnimationControl>();
#endregion INIT
		}

		private void OnEnable()
		{
			// The removal in OnDisable matches this handler because delegates built from the same
			// instance and method compare equal.
			GameController.OnStartSpin += new GameController.EventStartSpin(this.HideAllEffect);
		}

		private void OnDisable()
		{
			GameController.OnStartSpin -= new GameController.EventStartSpin(this.HideAllEffect);
		}

		/// <summary>
		/// totalWin is the total win to count up to; betValue scales both the counting speed and the big/super
		/// thresholds. If betValue is zero the step is zero and the count only ends through the stop
		/// button.
		/// </summary>
		public void ShowBigwin(long totalWin, long betValue)
		{
#region ShowBigwin
			// The coroutine reads these fields as soon as it starts, so they must be set before it
			// is launched.
			_last_totalWin = totalWin;
			_secAddToDisplay = betValue;
			_isPlaying = true;
			winEffect.SetActive(true);
			bigWinEffect.SetActive(true);
			anim.Play("BigWin1");
			SoundManager.Instance.PlaySoundBigwin();
			_playAndAnimateWinningNumber();
#endregion ShowBigwin
		}

		private IEnumerator _animateWinningNumber()
		{
			#region _animateWinningNumber
			_displayedWin = 0L;
			// Per-tick step before the big-win threshold is 80*betValue/60; e.g. betValue=600 gives 800 per
			// 0.025 s tick, so 80*betValue is reached in 60 ticks (1.5 s).
			long millAddToDisplay = 80L * _secAddToDisplay / 60L;
			// e.g. totalWin=50,000, betValue=600: steps of 800 reach 48,000 (80x) after 60 ticks,
			// then the step becomes 50,000/60=833, giving 48,833, 49,666 and 50,499, which ends
			// the loop; 150x is 90,000, so no super win shows.
			while (this._displayedWin < this._last_totalWin && _isPlaying)
			{
				if (this._displayedWin < 80L * this._secAddToDisplay)
				{
					this.totalWinText.transform.localScale = new Vector3(1f, 1f, 1f);
				}
				else
				{
					// Past 80*betValue the step becomes a sixtieth of the total win, so the rest of the
					// count takes at most about 60 ticks however large the win is.
					millAddToDisplay = this._last_totalWin / 60L;
					// Super-win overlay and enlarged text start once the shown amount reaches
					// 150*betValue; ShowSuperWin is guarded, so calling it every tick replays nothing.
					if (this._displayedWin >= 150L * this._secAddToDisplay)
					{
						this.ShowSuperWin();
						this.totalWinText.transform.localScale = new Vector3(1.2f, 1.2f, 1f);
					}
				}
				this.totalWinText.text = Utils.NumberGroup(this._displayedWin);
				yield return new WaitForSeconds(0.025f);
				// The step is added after the wait, so the text lags one step behind and the
				// overshooting last value is never shown.
				this._displayedWin += millAddToDisplay;
			}
			// Snaps to the exact win, because the last step usually overshoots; after a stop press
			// the value is already equal.
			this._displayedWin = this._last_totalWin;
			this._isPlaying = false;
			this.totalWinText.text = Utils.NumberGroup(this._displayedWin);
			// Holds the final amount for a second before the controller receives the win, is told
			// the effect ended, and the overlays close.
			yield return new WaitForSeconds(1f);
			base.Controller.UpdateWinValue(this._last_totalWin);
			base.Controller.ShowEffectDone();
			this.HideAllEffect();
			#endregion _animateWinningNumber
		}

		/// <summary>
		/// The activeInHierarchy guard makes repeated calls, from every counting tick or from the
		/// stop button, do nothing once the overlay shows; the first call swaps out the big-win
		/// child.
		/// </summary>
		public void ShowSuperWin()
		{
			#region ShowSuperWin
			if (!this.superWinEffect.activeInHierarchy)
			{
				winEffect.SetActive(true);
				bigWinEffect.SetActive(false);
				superWinEffect.SetActive(true);
				anim.Play("SuperWin2");
				SoundManager.Instance.PlaySoundSuperwin();
			}
			#endregion ShowSuperWin
		}

		/// <summary>
		/// Shows a fixed amount with no counting and no controller calls; the overlays close after
		/// two seconds.
		/// </summary>
		public void ShowBigwinServer(long value)
		{
			#region ShowBigwinServer
			_last_totalWin = value;
			StartCoroutine(_showBigwinServer());
			#endregion ShowBigwinServer
		}

		private IEnumerator _showBigwinServer()
		{
			#region _showBigwinServer
			winEffect.SetActive(true);
			bigWinEffect.SetActive(true);
			anim.Play("BigWin1");
			totalWinText.text = Utils.NumberGroup(this._last_totalWin);
			SoundManager.Instance.PlaySoundBigwin();
			yield return new WaitForSeconds(2f);
			HideAllEffect();
			#endregion _showBigwinServer
		}

		/// <summary>
		/// Same as the server big win, but with the super-win child and sound.
		/// </summary>
		public void ShowSuperwinServer(long value)
		{
			#region ShowSuperwinServer
			_last_totalWin = value;
			StartCoroutine(_showSuperwinServer());
			#endregion ShowSuperwinServer
		}

		private IEnumerator _showSuperwinServer()
		{
			#region _showSuperwinServer
			winEffect.SetActive(true);
			bigWinEffect.SetActive(false);
			superWinEffect.SetActive(true);
			anim.Play("SuperWin2");
			totalWinText.text = Utils.NumberGroup(this._last_totalWin);
			SoundManager.Instance.PlaySoundSuperwin();
			yield return new WaitForSeconds(2f);
			HideAllEffect();
			#endregion _showSuperwinServer
		}

		/// <summary>
		/// Waits a second, then shows the overlay for seven seconds and tells the controller the
		/// effect ended; the server variant skips the delay, lasts two seconds and does not notify
		/// the controller.
		/// </summary>
		public void ShowJackpot(long value, int type)
		{
			#region ShowJackpot
			_current_totalWin = value;
			StartCoroutine(_showJackpot(type));
			#endregion ShowJackpot
		}

		private IEnumerator _showJackpot(int type)
		{
			#region _showJackpot
			yield return new WaitForSeconds(1f);
			jackpotEffect.SetActive(true);
			ShowJackpotType(type);
			_animateJackpotNumber(_current_totalWin, displayTotalWin);
			SoundManager.Instance.PlaySoundJackpot();
			yield return new WaitForSeconds(7f);
			base.Controller.ShowEffectDone();
			HideJackpot();
			#endregion _showJackpot
		}

		public void ShowJackpotServer(long value, int type)
		{
			#region ShowJackpotServer
			_current_totalWin = value;
			StartCoroutine(_showJackpotServer(type));
			#endregion ShowJackpotServer
		}

		private IEnumerator _showJackpotServer(int type)
		{
			#region _showJackpotServer
			jackpotEffect.SetActive(true);
			ShowJackpotType(type);
			_animateJackpotNumber(_current_totalWin, displayTotalWin);
			SoundManager.Instance.PlaySoundJackpot();
			yield return new WaitForSeconds(2f);
			HideJackpot();
			#endregion _showJackpotServer
		}

		/// <summary>
		/// Resets the counter through SetToNull and hides only the jackpot overlay, leaving the win
		/// overlays and stored amounts as they are.
		/// </summary>
		public void HideJackpot()
		{
			displayTotalWin.SetToNull();
			jackpotEffect.SetActive(false);
		}

		/// <summary>
		/// Starts the helper counting from zero up to the given value; the parameter named start is
		/// the target amount.
		/// </summary>
		private void _animateJackpotNumber(long start, TextNumberHelper numberText)
		{
			numberText.IncreaseFromZeroTo(start, 2);
		}

		/// <summary>
		/// Zeroes both stored amounts and turns every overlay off, but leaves _isPlaying and any
		/// running coroutine untouched.
		/// </summary>
		public void HideAllEffect()
		{
			this._last_totalWin = 0L;
			this._current_totalWin = 0L;
			bigWinEffect.SetActive(false);
			superWinEffect.SetActive(false);
			winEffect.SetActive(false);
			jackpotEffect.SetActive(false);
			totalWinText.text = string.Empty;
		}

		private void _playAndAnimateWinningNumber()
		{
			base.StartCoroutine(this._animateWinningNumber());
		}

		/// <summary>
		/// Picks one of three jackpot panels by type: 1 has its own panel with no digit sprite, 2
		/// to 9 show a single digit, and 10 to 20 show two; other values leave all three panels as
		/// they were.
		/// </summary>
		private void ShowJackpotType(int type)
		{
			#region ShowJackpotType
			if (type == 1)
			{
				jackpotType_1.SetActive(true);
				jackpotType_2.SetActive(false);
				jackpotType_3.SetActive(false);
				return;
			}
			if (type >= 2 && type <= 9)
			{
				jackpotType_1.SetActive(false);
				jackpotType_2.SetActive(true);
				jackpotType_3.SetActive(false);
				jackpotHundred.sprite = this._spriteNumber[type];
				return;
			}
			if (type >= 10 && type <= 20)
			{
				jackpotType_1.SetActive(false);
				jackpotType_2.SetActive(false);
				jackpotType_3.SetActive(true);
				// Splits the type into digits; e.g. type=15 gives tens sprite 1 and ones sprite 5,
				// and type=20 gives 2 and 0.
				int num = type / 10;
				int num2 = type % 10;
				this.jackpotTen.sprite = this._spriteNumber[num];
				this.jackpotOne.sprite = this._spriteNumber[num2];
			}
			#endregion ShowJackpotType
		}

		private void _onClickStop()
		{
			#region _onClickStop
			// Acts only while the win overlay is active; the loop then exits on its next pass and
			// still finishes normally with the full amount, the pause and the controller calls.
			if (winEffect.activeSelf)
			{
				this._displayedWin = this._last_totalWin;
				this._isPlaying = false;
				// A skip can jump past the 150*betValue threshold, so the super-win overlay is forced
				// here when the controller says this win qualifies.
				if (Controller.IsSuperWin)
				{
					ShowSuperWin();
				}
			}
			#endregion _onClickStop
		}
	}
}
