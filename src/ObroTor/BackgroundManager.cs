/*
 * Keeps one full-screen background Image, swaps its sprite per screen code and shakes it on
 * request. ShowScreen picks the sprite, VibrateScreen starts a coroutine that nudges the image's
 * local position step by step, and StopVibrate ends every coroutine on this component and puts the
 * image back at the origin, which is also how the coroutine finishes.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

namespace ObroTor
{
    public class BackgroundManager : Singleton<BackgroundManager>
    {
        private Image background;

        private void Awake()
        {
            // The child must be named "BackGround"; its initial sprite is replaced by whatever
            // GateGameTranslate.GetBackground returns for it.
            background = MiniDragonUtils.FindChildByName<Image>(gameObject, "BackGround");
            background.sprite = Singleton<GateGameTranslate>.Instance.GetBackground(background.sprite);
        }

        public void ShowScreen(BACKGROUND_SCREEN_CODE code)
        {
            background.gameObject.SetActive(true);

            if (code == BACKGROUND_SCREEN_CODE.INGAME)
            {
                // Unity's integer Random.Range excludes the upper bound, so this yields 1 or 2.
                int randomNumber = Random.Range(1, 3);

                background.sprite = PrefabManager.BackgroundInGameSprite(randomNumber);
            }
            else if (code == BACKGROUND_SCREEN_CODE.LOGIN)
            {
                // LOGIN and LOBBY use the same out-game sprite; any other code only reactivates
                // the image and keeps its current sprite.
                background.sprite = PrefabManager.OutGameBackground.GetComponent<SpriteRenderer>().sprite;
            }
            else if (code == BACKGROUND_SCREEN_CODE.LOBBY)
            {
                background.sprite = PrefabManager.OutGameBackground.GetComponent<SpriteRenderer>().sprite;
            }
        }

        public void VibrateScreen(float vibrateTime)
        {
            StartCoroutine(VibrateBackground(vibrateTime));
        }

        public void StopVibrate()
        {
            // This ends every coroutine started on this component, so overlapping VibrateScreen
            // calls all stop together.
            StopAllCoroutines();
            background.transform.localPosition = Vector3.zero;
            background.transform.localEulerAngles = Vector3.zero;
        }

        IEnumerator VibrateBackground(float vibrateTime)
        {
            float currentTimeVibrate = 0f;
            // Each step lasts 1/15 s, so a 4 s shake takes about 60 steps.
            float changeBackgroundInterval = 1f / 15;
            int horizontalCurrentValue = 0;
            int verticalCurrentValue = 0;

            while (vibrateTime > 0f)
            {
                if (vibrateTime - changeBackgroundInterval > 0f)
                {
                    // The offset is drawn relative to the current position, so the target lands in
                    // [-30, 30) horizontally and [-10, 10) vertically around the origin; at x = 12
                    // the horizontal offset comes from [-42, 18).
                    horizontalCurrentValue = Random.Range(-30 - (int)background.transform.localPosition.x,
                                                      30 - (int)background.transform.localPosition.x);

                    verticalCurrentValue = Random.Range(-10 - (int)background.transform.localPosition.y,
                                                     10 - (int)background.transform.localPosition.y);
                }
                else
                {
                    // On the last step the offset is the negated position, steering the image back
                    // toward the origin.
                    horizontalCurrentValue = (int)-background.transform.localPosition.x;
                    verticalCurrentValue = (int)-background.transform.localPosition.y;
                }

                while (currentTimeVibrate < changeBackgroundInterval)
                {
                    currentTimeVibrate += Time.deltaTime;

                    // Adding offset * deltaTime / interval each frame spreads the offset over the
                    // step, so the movement over one step sums to about the whole offset.
                    background.transform.localPosition += new Vector3(horizontalCurrentValue * Time.deltaTime / changeBackgroundInterval,
                                                                      verticalCurrentValue * Time.deltaTime / changeBackgroundInterval,
                                                                      0f);
                    yield return new WaitForEndOfFrame();
                }

                currentTimeVibrate = 0f;
                vibrateTime -= changeBackgroundInterval;
            }

            // Snaps position and rotation to exactly zero, absorbing any rounding left by the
            // frame-by-frame movement.
            StopVibrate();
        }
    }
}
