/*
 * Controls one reel cell: Init caches its Image and AnimationControl, SetItem switches the
 * Animator off, shows a sprite and stores an animation id, RunAnim switches it on and plays that
 * id, and StopAnim plays "Stop01". Init must run first.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Tortanix.Scripts.Manager.Games.Cowboy
{
	public class SpinItemScript : MonoBehaviour
	{
		private int idItem;
		private Image ImageItem;
		private int idAnim;
		AnimationControl AnimReservice;

		public void Init()
		{
			idItem = 0;
			ImageItem = gameObject.GetComponent<Image>();
			AnimReservice = gameObject.GetComponent<AnimationControl>();
		}

		public void SetItem(Sprite image, int id)
		{
			gameObject.GetComponent<Animator>().enabled = false;
			ImageItem.sprite = image;
			idAnim = id;
		}

		public void RunAnim()
		{
			gameObject.GetComponent<Animator>().enabled = true;
			AnimReservice.Play(idAnim);
		}

		public void StopAnim()
		{
			AnimReservice.Play("Stop01");
		}
	}
}
