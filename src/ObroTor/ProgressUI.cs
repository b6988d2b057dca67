/*
 * Drives a download progress bar and percentage label. Callers set the total asset count, report
 * each finished asset and pass the fraction of the current asset. Every frame, Update combines
 * these into one ratio for both the text and the fill amount.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace ObroTor
{
    public class ProgressUI : Singleton<ProgressUI>
    {
        private Text Text_Progress;
        private Image Progress_fill;
        /// <summary>
        /// Should be set to a positive count before the bar is drawn; it is the divisor in every
        /// Update.
        /// </summary>
        private int totalAssetDownload;
        /// <summary>
        /// Fraction of the asset currently downloading, added to the whole assets already finished.
        /// </summary>
        private float progress;
        private float downloadedSuccess;

        private void CreateReference()
        {
            this.Text_Progress = MiniDragonUtils.FindChildByName<Text>(this.gameObject, "ProgressText");
            this.Progress_fill = MiniDragonUtils.FindChildByName<Image>(this.gameObject, "Progress_bar");
        }

        private void Awake()
        {
            CreateReference();

        }

        public void SetTotalAssetDownload(int newTotal)
        {
            totalAssetDownload = newTotal;
        }

        public void SetProgress(float newProgress)
        {
            progress = newProgress;
        }

        public void LoadAssetSuccess()
        {
            downloadedSuccess += 1;
        }

        public void LoadAllSuccess()
        {
            // Destroy(this) removes only this component, so Update stops and the label and bar
            // keep their last drawn values.
            Destroy(this);
        }

        void Update()
        {
            // Example: total 4, one asset done and the current one at 0.5 gives 1.5 / 4 = 0.375;
            // the cast to int truncates 37.5, so the label reads "37%".
            Text_Progress.text = ((int)(((downloadedSuccess + progress) / totalAssetDownload) * 100)).ToString() + ("%");
            Progress_fill.fillAmount = (downloadedSuccess + progress) / totalAssetDownload;
        }
    }
}
