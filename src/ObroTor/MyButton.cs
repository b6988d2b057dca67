/*
 * A UI button that caches its transform and clears its highlighted sprite on Awake, then shrinks
 * to 90% scale while pressed and returns to full scale when disabled, normal or highlighted.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace ObroTor {
	public class MyButton : Button, IPointerDownHandler, IPointerUpHandler {
		private Transform dep;

		protected override void Awake() {
			dep = transform;
			SpriteState spriteState = default(SpriteState);
			spriteState = ((Selectable)GetComponent<Button>()).spriteState;
			// SpriteState is a struct, so the copy is edited and then assigned back; editing the
			// getter's result alone would leave the button unchanged.
			spriteState.highlightedSprite = null;
			((Selectable)GetComponent<Button>()).spriteState = spriteState;
		}

		protected override void DoStateTransition(SelectionState state, bool instant) {
			base.DoStateTransition(state, instant);
			if (state == SelectionState.Disabled) {
				dep.localScale = Vector3.one;
			} else if (state == SelectionState.Normal) {
				dep.localScale = Vector3.one;
			} else if (state == SelectionState.Highlighted) {
				dep.localScale = Vector3.one;
			} else if (state == SelectionState.Pressed) {
				dep.localScale = Vector3.one * 0.9f;
			}
		}
	}
}
