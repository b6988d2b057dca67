/*
 * Shows preload progress from ResourcesManager and turns a failure into a blocking message box
 * that quits the app. It subscribes on enable and unsubscribes on disable. Two OnPreloadAsset
 * overloads split the work: the float one handles progress and the string one handles failure.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace Tortanix.Scripts.AssetBundle
{
    public class PreloadAssetManager : MonoBehaviour
    {
        public Text TxtProgress;

        // Use this for initialization

        void Awake()
        {
            TxtProgress.text = "Đang khởi tạo tài nguyên.";
        }

        private void OnEnable()
        {
            BDontDestroySingleton<ResourcesManager>.Instance.OnPreloadAsset += OnPreloadAsset;
            BDontDestroySingleton<ResourcesManager>.Instance.OnPreloadAssetFailed += OnPreloadAsset;
        }

        private void OnDisable()
        {
            BDontDestroySingleton<ResourcesManager>.Instance.OnPreloadAsset -= OnPreloadAsset;
            BDontDestroySingleton<ResourcesManager>.Instance.OnPreloadAssetFailed -= OnPreloadAsset;
        }

        private void OnPreloadAsset(float percent)
        {
            // Hides this object once the value reaches 1 but still writes the text. For example,
            // 0.999 shows "99%" and stays visible.
            if (percent >= 1)
            {
                gameObject.SetActive(false);
            }

            TxtProgress.text = (int) (percent * 100) + "%";
        }

        private void OnPreloadAsset(string message)
        {
            // MessageBox and ObjBtn are looked up as siblings under the parent. An empty message
            // keeps the box's existing description text.
            var _msgBox = gameObject.transform.parent.Find("MessageBox");
            var _txtMsg = _msgBox.Find("TxtDescription").GetComponent<Text>();
            if (!string.IsNullOrEmpty(message))
            {
                _txtMsg.text = message;
            }

            _msgBox.gameObject.SetActive(true);
            var _btnYes = gameObject.transform.parent.Find("ObjBtn").GetComponent<Button>();
            _btnYes.onClick.AddListener(CloseGame);
        }

        private static void CloseGame()
        {
            BDontDestroySingleton<GameManager>.Instance.QuitApp();
        }
    }
}
