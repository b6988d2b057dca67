/*
 * Shows one of two child images, uiLabel or uiOwnerLabel, depending on whether the object belongs
 * to the local player, and makes the player's label pulse. Awake must run first so that both
 * images are found by name.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

namespace ObroTor
{
	public class ApprehendUI : MonoBehaviour
	{
		private Image _label;

		private Image _ownerLabel;

		private float _dt;

		private bool _isGrowingUpLabel;

		private void setupComponents()
		{
			_label = MiniDragonUtils.FindChildByName<Image>(base.gameObject, "uiLabel");
			_ownerLabel = MiniDragonUtils.FindChildByName<Image>(base.gameObject, "uiOwnerLabel");
		}

		private void Awake()
		{
			setupComponents();
		}

		public void SetUIPlayer(bool _isPlayer)
		{
			_label.gameObject.SetActive(_isPlayer);
			_ownerLabel.gameObject.SetActive(!_isPlayer);
			if (_isPlayer)
			{
				StartCoroutine(coroutineLabelHighLight());
			}
		}

		private IEnumerator coroutineLabelHighLight()
		{
			while (true)
			{
				// _dt rises by Time.deltaTime / 0.5 on each tick. When it reaches 1 it resets to 0
				// and the direction flips, so the label alternately grows to 1.2 and shrinks back
				// to 1.
				_dt += Time.deltaTime / 0.5f;
				if (_dt >= 1f)
				{
					_dt = 0f;
					_isGrowingUpLabel = !_isGrowingUpLabel;
				}
				if (_isGrowingUpLabel)
				{
					_label.transform.localScale = Vector3.Lerp(Vector3.one, new Vector3(1.2f, 1.2f, 1.2f), _dt);
				}
				else
				{
					_label.transform.localScale = Vector3.Lerp(new Vector3(1.2f, 1.2f, 1.2f), Vector3.one, _dt);
				}
				yield return new WaitForSeconds(0.05f);
			}
		}
	}
}
