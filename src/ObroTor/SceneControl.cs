/*
 * Lazily created singleton that loads a scene by name through SceneManager.LoadScene, with names
 * from StringDecryptor. Only FIRST_SCENE and GAME_SCENE load anything; any other SCENE_TYPE does
 * nothing. The instance is made on first access to Instance.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using FacebookPNG;

namespace ObroTor
{
    public class SceneControl
    {
        private static SceneControl instance;
        public static SceneControl Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new SceneControl();
                }
                return instance;
            }
        }

        static void SingletonConstructor(SceneControl m)
        {
        }
        public void LoadScene(SCENE_TYPE sceneType)
        {
            switch (sceneType)
            {
                case SCENE_TYPE.FIRST_SCENE:
                    SceneManager.LoadScene(StringDecryptor.Decrypt(611304561));
                    break;
                case SCENE_TYPE.GAME_SCENE:
                    SceneManager.LoadScene(StringDecryptor.Decrypt(611304545));
                    break;
                default:
                    break;
            }
        }
    }
}
