/*
 * Shows one bonus entry. Init caches the child "text" Text and the AnimationControl on the same
 * object, so it must run before the other methods use them. OpenChose and Open play two named
 * animations, SetPrize writes the prize, and Reset clears it and stops the animation.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Tortanix.Scripts.Manager.Games
{
    public class BonusEntry2 : MonoBehaviour
    {
        private Text _text;
        private AnimationControl _control;
        
        public void Init()
        {
            _text = transform.Find("text").GetComponent<Text>();
            _control = gameObject.GetComponent<AnimationControl>();
        }
        
        public void OpenChose()
        {
            _control.Play("open-chose");
        }

        public void Open()
        {
            _control.Play("open-bonus-2");
        }

        public void Reset()
        {
            _text.text = string.Empty;
            _control.Stop();
        }

        public void SetPrize(string freegame)
        {
            _text.text = freegame;
        }
    }
}
