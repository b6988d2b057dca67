/*
 * Floating reward number drawn from an object pool. Show activates it at a world position, formats
 * the reward and resets scale and timer, so a reused object starts fresh. Update then grows it
 * from half to one and a half size over 0.8 seconds while drifting up, and returns it to
 * ObjectPoolManager at the end.
 */
using UnityEngine;
using UnityEngine.UI;
using FacebookPNG;

namespace ObroTor
{
    public class ScoreUI:MonoBehaviour
    {
        Text score;
        bool isShowScore;
        float currentTimeShowScore;

        void Awake()
        {
            score = gameObject.GetComponent<Text>();
        }
        public void Show(Vector3 position, long reward)
        {
            gameObject.SetActive(true);
            gameObject.transform.localScale = Vector3.one;
            isShowScore = true;
            currentTimeShowScore = 0;
            score.text = AppUtils.formatMoney4(reward);
            gameObject.transform.position = position;
        }
        void Update()
        {
            if (isShowScore)
            {
                // Timer runs 0 to 1 over 0.8 seconds; after 0.4 seconds it is 0.5, giving scale
                // 1.0.
                currentTimeShowScore += Time.deltaTime / 0.8f;
                gameObject.transform.localScale = Vector3.Lerp(new Vector3(0.5f, 0.5f, 0.5f), new Vector3(1.5f, 1.5f, 1.5f), currentTimeShowScore);
                // Moves up one unit per second of frame time.
                gameObject.GetComponent<RectTransform>().Translate(Vector2.up * Time.deltaTime);
                if (currentTimeShowScore >= 1)
                {
                    isShowScore = false;
                    End();
                }
            }
        }

        void End()
        {
            ObjectPoolManager.Inst.RemoveEffect(gameObject);
        }
    }
}
