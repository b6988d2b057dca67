/*
 * Shows a text notice that slides up from y -470 to -320 over 0.5 seconds, holds for about one
 * more second, then hides itself. ShowNotify resets the text, position and timer on each call, but
 * only starts the coroutine when none is running, so a repeat call restarts the slide in the same
 * coroutine. Hide clears the flag and deactivates the object, which in Unity also stops its
 * coroutines.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using FacebookPNG;

namespace ObroTor
{
    public class RoomNotify : MonoBehaviour
    {

        Text text;
        Vector3 startPos;
        Vector3 endPos;
        float moveTime;
        RectTransform tf;
        float time;
        bool isShowNotify;

        public void CreateReference()
        {
            tf = GetComponent<RectTransform>();
            // The text child is found by a name from StringDecryptor.
            text = MiniDragonUtils.FindChildByName<Text>(gameObject, StringDecryptor.Decrypt(611304458));
            startPos = new Vector3(0, -470, 0);
            endPos = new Vector3(0, -320, 0);
            moveTime = 0.5f;
        }

        // Use this for initialization
        void Awake()
        {
            CreateReference();
        }
        public void ShowNotify(string mes)
        {
            gameObject.SetActive(true);
            text.text = mes;
            tf.localPosition = startPos;
            time = 0;
            if (!isShowNotify)
            {
                isShowNotify = true;
                StartCoroutine(YourUpdate());
            }

        }

        IEnumerator YourUpdate()
        {
            while (true)
            {
                // While sliding, time counts in units of moveTime from 0 to 1; after that it
                // counts plain seconds, so hiding at 2 means about one second of hold.
                if (time < 1)
                {
                    tf.localPosition = Vector3.Lerp(startPos, endPos, time);
                    time += Time.deltaTime / moveTime;
                }
                else
                {
                    time += Time.deltaTime;
                    if (time >= 2f)
                    {
                        Hide();
                        break;
                    }
                }
                
                yield return new WaitForEndOfFrame();
            }

        }

        public void Hide()
        {
            isShowNotify = false;
            gameObject.SetActive(false);
        }
    }
}
