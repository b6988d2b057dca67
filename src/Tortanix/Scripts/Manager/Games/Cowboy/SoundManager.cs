/*
 * Plays and mutes the Cowboy game's audio. Start calls LoadObject, which takes the sound root from
 * CowboyManager, caches one AudioSource per clip from its Music and Sound children, starts the
 * background music and applies the mute settings held by MultiGameManager. Game code then calls
 * the Play methods as events happen. The mute methods treat one music source and seventeen effect
 * sources as separate groups: TurnSound and TurnMusic set one group each, OnSoundInMain sets both,
 * and OffSoundInMinimize mutes everything. Any call before Start has run finds the fields unset
 * and throws.
 */
using Tortanix.Scripts.Managers.Games.MultiGames;
using UnityEngine;

namespace Tortanix.Scripts.Manager.Games.Cowboy
{
	public class SoundManager : BSingleton<SoundManager>
	{
		/// <summary>
		/// Root of the audio hierarchy; every AudioSource below is found relative to it.
		/// </summary>
		private GameObject SoundObject;
		
		/// <summary>
		/// One source per clip; Sound_Background is the only music source, and the other seventeen
		/// count as effects for the mute methods.
		/// </summary>
		AudioSource Sound_Background;
		AudioSource Sound_SpinWin;
		AudioSource Sound_Spinning;
		AudioSource Sound_SpinStop;
		AudioSource Sound_BonusStart;
		AudioSource Sound_BonusDied;
		AudioSource Sound_BonusGun;
		AudioSource Sound_BonusShoot;
		AudioSource Sound_BonusHat;
		AudioSource Sound_FreeSpinning;
		AudioSource Sound_FreeResult;
		AudioSource Sound_x2Win;
		AudioSource Sound_x2Lose;
		AudioSource Sound_Bigwin;
		AudioSource Sound_Superwin;
		AudioSource Sound_Jackpot;
		AudioSource Sound_ColumnEffect;
		AudioSource Sound_Click;
		
		private bool IsSoundOff;
		private bool IsMusicOff;
		
		private void Start()
		{
			LoadObject();
		}
		
		private void LoadObject()
		{
			if (SoundObject == null)
				BSingleton<CowboyManager>.Instance.LoadGameObject("Main/Parent/Sound", out SoundObject);
			// Transform.Find returns null for a missing child, so a renamed object in the
			// hierarchy makes its line throw and leaves the later sources unset.
			Sound_Background = SoundObject.transform.Find("Music/Background").GetComponent<AudioSource>();
			Sound_SpinWin = SoundObject.transform.Find("Sound/SpinWin").GetComponent<AudioSource>();
			Sound_Spinning = SoundObject.transform.Find("Sound/Spinning").GetComponent<AudioSource>();
			Sound_SpinStop = SoundObject.transform.Find("Sound/SpinStop").GetComponent<AudioSource>();
			Sound_BonusStart = SoundObject.transform.Find("Sound/BonusStart").GetComponent<AudioSource>();
			Sound_BonusDied = SoundObject.transform.Find("Sound/BonusDied").GetComponent<AudioSource>();
			Sound_BonusGun = SoundObject.transform.Find("Sound/BonusGun").GetComponent<AudioSource>();
			Sound_BonusShoot = SoundObject.transform.Find("Sound/BonusShoot").GetComponent<AudioSource>();
			Sound_BonusHat = SoundObject.transform.Find("Sound/BonusHat").GetComponent<AudioSource>();
			Sound_FreeSpinning = SoundObject.transform.Find("Sound/FreeSpinning").GetComponent<AudioSource>();
			Sound_FreeResult = SoundObject.transform.Find("Sound/FreeResult").GetComponent<AudioSource>();
			Sound_x2Win = SoundObject.transform.Find("Sound/x2Win").GetComponent<AudioSource>();
			Sound_x2Lose = SoundObject.transform.Find("Sound/x2Lose").GetComponent<AudioSource>();
			Sound_Bigwin = SoundObject.transform.Find("Sound/Bigwin").GetComponent<AudioSource>();
			Sound_Superwin = SoundObject.transform.Find("Sound/Superwin").GetComponent<AudioSource>();
			Sound_Jackpot = SoundObject.transform.Find("Sound/Jackpot").GetComponent<AudioSource>();
			Sound_Click = SoundObject.transform.Find("Sound/Click").GetComponent<AudioSource>();
			Sound_ColumnEffect = SoundObject.transform.Find("Sound/ColumnEffect").GetComponent<AudioSource>();

			// Music starts before the mute state is applied; a muted AudioSource keeps playing
			// silently, so unmuting later makes it heard without calling PlayMusic again.
			PlayMusic();
			// The saved flags use true for off, which matches AudioSource.mute, so they pass
			// through unchanged.
			TurnSound(MultiGameManager.Instance.IsSoundOff);
			TurnMusic(MultiGameManager.Instance.IsMusicOff);
		}

		public void PlayMusic()
		{
			Sound_Background.Play();
		}

		public void PlaySoundSpinWin()
		{
			Sound_SpinWin.Play();
		}

		/// <summary>
		/// Play on a source that is already playing restarts its clip; StopSoundSpin is the only
		/// method here that stops a source.
		/// </summary>
		public void PlaySoundSpin()
		{
			Sound_Spinning.Play();
		}

		public void StopSoundSpin()
		{
			Sound_Spinning.Stop();
		}

		public void PlaySoundSpinStop()
		{
			Sound_SpinStop.Play();
		}

		public void PlaySoundBonusStart()
		{
			Sound_BonusStart.Play();
		}

		public void PlaySoundBonusDied()
		{
			Sound_BonusDied.Play();
		}

		public void PlaySoundBonusGun()
		{
			Sound_BonusGun.Play();
		}

		public void PlaySoundBonusShoot()
		{
			Sound_BonusShoot.Play();
		}

		public void PlaySoundBonusHat()
		{
			Sound_BonusHat.Play();
		}

		public void PlaySoundColumnEffect()
		{
			Sound_ColumnEffect.Play();
		}
		public void PlaySoundFreeSpinning()
		{
			Sound_FreeSpinning.Play();
		}

		public void PlaySoundFreeResult()
		{
			Sound_FreeResult.Play();
		}

		public void PlaySoundX2Win()
		{
			Sound_x2Win.Play();
		}

		public void PlaySoundX2Lose()
		{
			Sound_x2Lose.Play();
		}

		public void PlaySoundBigwin()
		{
			Sound_Bigwin.Play();
		}

		public void PlaySoundSuperwin()
		{
			Sound_Superwin.Play();
		}

		public void PlaySoundJackpot()
		{
			Sound_Jackpot.Play();
		}

		public void PlaySoundClick()
		{
			Sound_Click.Play();
		}

		/// <summary>
		/// Mutes all eighteen sources, music included, without changing the flags in
		/// MultiGameManager; OnSoundInMain later sets them again from the flags passed to it.
		/// </summary>
		public void OffSoundInMinimize()
		{
			Sound_SpinWin.mute = true;
			Sound_Spinning.mute = true;
			Sound_SpinStop.mute = true;
			Sound_BonusStart.mute = true;
			Sound_BonusShoot.mute = true;
			Sound_BonusDied.mute = true;
			Sound_BonusGun.mute = true;
			Sound_BonusHat.mute = true;
			Sound_FreeSpinning.mute = true;
			Sound_FreeResult.mute = true;
			Sound_x2Win.mute = true;
			Sound_x2Lose.mute = true;
			Sound_Bigwin.mute = true;
			Sound_Superwin.mute = true;
			Sound_Jackpot.mute = true;
			Sound_Click.mute = true;
			Sound_ColumnEffect.mute = true;
			Sound_Background.mute = true;
		}
		/// <summary>
		/// isSoundMuted sets the mute state of every effect and isMusicMuted sets the background music; true means muted.
		/// </summary>
		public void OnSoundInMain(bool isSoundMuted, bool isMusicMuted)
		{
			Sound_SpinWin.mute = isSoundMuted;
			Sound_Spinning.mute = isSoundMuted;
			Sound_SpinStop.mute = isSoundMuted;
			Sound_BonusStart.mute = isSoundMuted;
			Sound_BonusShoot.mute = isSoundMuted;
			Sound_BonusDied.mute = isSoundMuted;
			Sound_BonusGun.mute = isSoundMuted;
			Sound_BonusHat.mute = isSoundMuted;
			Sound_FreeSpinning.mute = isSoundMuted;
			Sound_FreeResult.mute = isSoundMuted;
			Sound_x2Win.mute = isSoundMuted;
			Sound_x2Lose.mute = isSoundMuted;
			Sound_Bigwin.mute = isSoundMuted;
			Sound_Superwin.mute = isSoundMuted;
			Sound_Jackpot.mute = isSoundMuted;
			Sound_Click.mute = isSoundMuted;
			Sound_ColumnEffect.mute = isSoundMuted;
			Sound_Background.mute = isMusicMuted;
		}
		/// <summary>
		/// isStatus true mutes; covers every source except Sound_Background, whose mute only
		/// TurnMusic and the two methods above change.
		/// </summary>
		public void TurnSound(bool isStatus)
		{
			Sound_SpinWin.mute = isStatus;
			Sound_Spinning.mute = isStatus;
			Sound_SpinStop.mute = isStatus;
			Sound_BonusStart.mute = isStatus;
			Sound_BonusShoot.mute = isStatus;
			Sound_BonusDied.mute = isStatus;
			Sound_BonusGun.mute = isStatus;
			Sound_BonusHat.mute = isStatus;
			Sound_FreeSpinning.mute = isStatus;
			Sound_FreeResult.mute = isStatus;
			Sound_x2Win.mute = isStatus;
			Sound_x2Lose.mute = isStatus;
			Sound_Bigwin.mute = isStatus;
			Sound_Superwin.mute = isStatus;
			Sound_Jackpot.mute = isStatus;
			Sound_Click.mute = isStatus;
			Sound_ColumnEffect.mute = isStatus;
		}

		/// <summary>
		/// Changes only the mute state, so the music keeps its playback position either way.
		/// </summary>
		public void TurnMusic(bool isStatus)
		{
			Sound_Background.mute = isStatus;
		}
	}
}
