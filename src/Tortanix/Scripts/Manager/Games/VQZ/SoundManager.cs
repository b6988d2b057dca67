/*
 * Loads the game's audio once and plays it by name. LoadObject fetches the sound object through
 * the VQZ manager, finds the background music and one AudioSource for each name in Effects, starts
 * the music and applies the player's mute settings from the multi-game manager. Each play call,
 * and StopSoundSpin, runs LoadObject first, so a sound asked for before Start still finds its
 * source.
 */
using System.Collections.Generic;
using Tortanix.Scripts.Managers.Games.MultiGames;
using UnityEngine;

namespace Tortanix.Scripts.Manager.Games.VQZ
{
	/// <summary>
	/// One AudioSource per game sound, under the game's sound object: the music under "Music",
	/// the effects under "Sound". Effects and music are muted apart, as the player set them in the
	/// multi-game window.
	/// </summary>
	public class SoundManager : BSingleton<SoundManager>
	{
		public const string SoundPath = "VQZ_Sound";

		private static readonly string[] Effects =
		{
			"Spinning", "SpinStop", "Bigwin", "Superwin", "Jackpot", "x2Win", "x2Lose", "BonusStart"
		};

		private GameObject _soundObject;
		private AudioSource _background;
		private readonly Dictionary<string, AudioSource> _effects = new Dictionary<string, AudioSource>();

		private void Start()
		{
			LoadObject();
		}

		private void LoadObject()
		{
			// This check makes the lookup run only once; every later call from Play returns here
			// at once.
			if (_soundObject != null)
			{
				return;
			}
			BSingleton<VQZManager>.Instance.LoadGameObject(SoundPath, out _soundObject);
			_background = _soundObject.transform.Find("Music/Background").GetComponent<AudioSource>();
			foreach (string effect in Effects)
			{
				// The keys are the names in Effects, which the play methods pass as literals, so a
				// name must appear in both places to play.
				_effects[effect] = _soundObject.transform.Find("Sound/" + effect).GetComponent<AudioSource>();
			}
			_background.Play();
			// The mute settings come after all effect sources are in the dictionary, since
			// TurnSound only reaches the sources already stored.
			TurnSound(MultiGameManager.Instance.IsSoundOff);
			TurnMusic(MultiGameManager.Instance.IsMusicOff);
		}

		private void Play(string effect)
		{
			LoadObject();
			_effects[effect].Play();
		}

		public void PlaySoundSpin() { Play("Spinning"); }

		public void StopSoundSpin()
		{
			LoadObject();
			_effects["Spinning"].Stop();
		}

		public void PlaySoundSpinStop() { Play("SpinStop"); }

		public void PlaySoundBigwin() { Play("Bigwin"); }

		public void PlaySoundSuperwin() { Play("Superwin"); }

		public void PlaySoundJackpot() { Play("Jackpot"); }

		public void PlaySoundX2Win() { Play("x2Win"); }

		public void PlaySoundX2Lose() { Play("x2Lose"); }

		public void PlaySoundBonusStart() { Play("BonusStart"); }

		/// <summary>
		/// Muting does not stop a source, so an effect already playing keeps running silently and
		/// is heard again when unmuted.
		/// </summary>
		public void TurnSound(bool isOff)
		{
			foreach (AudioSource source in _effects.Values)
			{
				source.mute = isOff;
			}
		}

		public void TurnMusic(bool isOff)
		{
			_background.mute = isOff;
		}
	}
}
