/*
 * Singleton that owns the game's audio channels. Awake runs the base singleton setup, finds seven
 * child AudioSources by name, then loads the saved music and sound flags. That order matters,
 * because applying the flags touches those sources. Each Play method loads a named clip through
 * PrefabManager.LoadSound, puts it on one channel and plays it, so a new sound cuts off whatever
 * that channel was playing. Muting is done through volume rather than by stopping, and each change
 * to a flag is written back to EncryptedPlayerPrefs.
 */
using System;
using UnityEngine;

namespace ObroTor
{
	public class AudioManager : BSingleton<AudioManager>
	{
		private AudioSource _audioBGMusicPlayer;

		private AudioSource _audioGunFire;

		private AudioSource _audioGunUpgrade;

		private AudioSource _audioMoney;

		private AudioSource _audioLightning;

		private AudioSource _audioJackpot;

		private AudioSource _audioButtonPush;

		private AudioClip[] _bgMusics;

		private AudioClip[] _musicLobbies;

		private bool _playMusic;

		private bool _playSound;

		protected override void Awake()
		{
			base.Awake();
			setupComponents();
			LoadSetting();
		}

		private void setupComponents()
		{
			_audioBGMusicPlayer = MiniDragonUtils.FindChildByName<AudioSource>(base.gameObject, "uiBGMusicController");
			_audioGunFire = MiniDragonUtils.FindChildByName<AudioSource>(base.gameObject, "uiGunAudio");
			_audioGunUpgrade = MiniDragonUtils.FindChildByName<AudioSource>(base.gameObject, "uiGunUpgrade");
			_audioMoney = MiniDragonUtils.FindChildByName<AudioSource>(base.gameObject, "uiMoney");
			_audioLightning = MiniDragonUtils.FindChildByName<AudioSource>(base.gameObject, "uiLightning");
			_audioJackpot = MiniDragonUtils.FindChildByName<AudioSource>(base.gameObject, "uiJackpot");
			_audioButtonPush = MiniDragonUtils.FindChildByName<AudioSource>(base.gameObject, "uiButton");
		}

		public void PlayMusicLobby()
		{
			// Stops any coroutines on this component, then loads the lobby tracks Standard_BGM01
			// and Standard_BGM02 once and caches them. Random.Range with int bounds excludes the
			// upper bound, so index 0 or 1 is picked.
			StopAllCoroutines();
			if (_musicLobbies == null)
			{
				_musicLobbies = new AudioClip[2];
				for (int i = 0; i < 2; i++)
				{
					_musicLobbies[i] = PrefabManager.LoadSound("Standard_BGM0" + (i + 1));
				}
			}
			_audioBGMusicPlayer.clip = _musicLobbies[UnityEngine.Random.Range(0, _musicLobbies.Length)];
			_audioBGMusicPlayer.Play();
		}

		public void PlayMusicInGame()
		{
			// Same steps as PlayMusicLobby, with three in-game tracks at indexes 0 to 2.
			StopAllCoroutines();
			if (_bgMusics == null)
			{
				_bgMusics = new AudioClip[3];
				for (int i = 0; i < 3; i++)
				{
					_bgMusics[i] = PrefabManager.LoadSound("Fishing_BGM0" + (i + 1));
				}
			}
			_audioBGMusicPlayer.clip = _bgMusics[UnityEngine.Random.Range(0, _bgMusics.Length)];
			_audioBGMusicPlayer.Play();
		}

		public void PlayStartJackpotAudio()
		{
			_audioJackpot.clip = PrefabManager.LoadSound("G_Jackpot_Start");
			_audioJackpot.Play();
		}

		public void PlayBigWin()
		{
			_audioLightning.clip = PrefabManager.LoadSound("Lightning");
			_audioLightning.Play();
		}

		public void PlayMusicButtonClose()
		{
			_audioButtonPush.clip = PrefabManager.LoadSound("Standard_Home_Close");
			_audioButtonPush.Play();
		}

		public void PlayMusicPushButton()
		{
			_audioButtonPush.clip = PrefabManager.LoadSound("Standard_Home_Space");
			_audioButtonPush.Play();
		}

		public void PlaySoundGun123()
		{
			_audioGunFire.clip = PrefabManager.LoadSound("G_ShotRelease");
			_audioGunFire.Play();
		}

		public void PlaySoundGun456()
		{
			_audioGunFire.clip = PrefabManager.LoadSound("G_ShotRelease1");
			_audioGunFire.Play();
		}

		public void PlaySoundGun7()
		{
			_audioGunFire.clip = PrefabManager.LoadSound("G_ShotRelease2");
			_audioGunFire.Play();
		}

		public void PlaySoundGun8()
		{
			_audioGunFire.clip = PrefabManager.LoadSound("G_ShotRelease3");
			_audioGunFire.Play();
		}

		public void PlaySoundGun9()
		{
			_audioGunFire.clip = PrefabManager.LoadSound("G_Cash_cash");
			_audioGunFire.Play();
		}

		public void PlayChangeGunSound()
		{
			_audioGunUpgrade.clip = PrefabManager.LoadSound("floop");
			_audioGunUpgrade.Play();
		}

		public void PlayLightningSound()
		{
			_audioLightning.clip = PrefabManager.LoadSound("Lightning");
			_audioLightning.Play();
		}

		public void PlayMoneySound()
		{
			_audioMoney.clip = PrefabManager.LoadSound("Jackpot_dingsmall");
			_audioMoney.Play();
		}

		public void PlaySuccessSound()
		{
			// Shares the gun channel, so the next shot cuts this clip off. PlayCountDownSound
			// plays the same clip on the button channel instead.
			_audioGunFire.clip = PrefabManager.LoadSound("dada_Clap");
			_audioGunFire.Play();
		}

		public void PlayCountDownSound()
		{
			_audioButtonPush.clip = PrefabManager.LoadSound("dada_Clap");
			_audioButtonPush.Play();
		}

		public void PlayMegaWin()
		{
			_audioLightning.clip = PrefabManager.LoadSound("SFX_MW");
			_audioLightning.Play();
		}

		private void LoadSetting()
		{
			// A missing key defaults that flag to on and leaves the channel volumes as set on the
			// sources. Only a stored value of exactly 1 means on. SaveStatusAudio at the end
			// writes both keys, so after this runs both keys exist.
			if (!EncryptedPlayerPrefs.HasKey(CONFIG.KEY_SOUND))
			{
				_playSound = true;
			}
			else
			{
				int @int = EncryptedPlayerPrefs.GetInt(CONFIG.KEY_SOUND);
				_playSound = ((@int == 1) ? true : false);
				SettingSFXVolume();
			}
			if (!EncryptedPlayerPrefs.HasKey(CONFIG.KEY_MUSIC))
			{
				_playMusic = true;
			}
			else
			{
				int int2 = EncryptedPlayerPrefs.GetInt(CONFIG.KEY_MUSIC);
				_playMusic = ((int2 == 1) ? true : false);
				SettingSFXMusic();
			}
			SaveStatusAudio();
		}

		private void SettingSFXVolume()
		{
			// Turning sound on restores fixed per-channel volumes and stops each source. Turning
			// it off only zeroes the volumes, so Play calls still run, silently.
			if (_playSound)
			{
				_audioGunFire.volume = 0.4f;
				_audioGunFire.Stop();
				_audioGunUpgrade.volume = 0.8f;
				_audioGunUpgrade.Stop();
				_audioMoney.volume = 1f;
				_audioMoney.Stop();
				_audioLightning.volume = 1f;
				_audioLightning.Stop();
				_audioJackpot.volume = 1f;
				_audioJackpot.Stop();
				_audioButtonPush.volume = 0.8f;
				_audioButtonPush.Stop();
			}
			else
			{
				_audioGunFire.volume = 0f;
				_audioGunUpgrade.volume = 0f;
				_audioMoney.volume = 0f;
				_audioLightning.volume = 0f;
				_audioJackpot.volume = 0f;
				_audioButtonPush.volume = 0f;
			}
		}

		private void SettingSFXMusic()
		{
			if (_playMusic)
			{
				_audioBGMusicPlayer.volume = 1f;
			}
			else
			{
				_audioBGMusicPlayer.volume = 0f;
			}
		}

		public void SaveStatusAudio()
		{
			if (_playMusic)
			{
				EncryptedPlayerPrefs.SetInt(CONFIG.KEY_MUSIC, 1);
			}
			else
			{
				EncryptedPlayerPrefs.SetInt(CONFIG.KEY_MUSIC, 0);
			}
			if (_playSound)
			{
				EncryptedPlayerPrefs.SetInt(CONFIG.KEY_SOUND, 1);
			}
			else
			{
				EncryptedPlayerPrefs.SetInt(CONFIG.KEY_SOUND, 0);
			}
		}

		public bool GetBoolPlayMusic()
		{
			return _playMusic;
		}

		public bool GetBoolPlaySound()
		{
			return _playSound;
		}

		/// <summary>
		/// Each toggle flips its flag, applies the volume and saves at once, so the stored setting
		/// matches the new state right away.
		/// </summary>
		public void ChangeStatusPlayMusic()
		{
			_playMusic = !_playMusic;
			SettingSFXMusic();
			SaveStatusAudio();
		}

		public void ChangeStatusPlaySound()
		{
			_playSound = !_playSound;
			SettingSFXVolume();
			SaveStatusAudio();
		}
	}
}
