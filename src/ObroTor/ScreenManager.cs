/*
 * Switches the app between login, lobby, in-game and offline screens by driving the UI, background
 * and audio managers, and records the result in currentScreen. After any switch, touch input is
 * enabled only when no popup is showing. OnBack first tries to close popups and acts on the
 * current screen only when none were closed.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using FacebookPNG;

namespace ObroTor
{
    public class ScreenManager : Singleton<ScreenManager>
    {
        public SCREEN_CODE currentScreen;

        public void ShowScreen(SCREEN_CODE screenCode)
        {
            switch (screenCode)
            {
                case SCREEN_CODE.LOGIN:
                    {
                        // Leaving for login drops the network connection before the login display
                        // starts.
                        MyNetwork.Instance.HandleDisconnect();
                        DisplayLoginScreen();
                        currentScreen = SCREEN_CODE.LOGIN;
                    }
                    break;
                case SCREEN_CODE.LOBBY:
                    {
                        DisplayLobbyScreen();
                        currentScreen = SCREEN_CODE.LOBBY;
                    }
                    break;
                case SCREEN_CODE.INGAME:
                    {
                        DisplayInGameScreen();
                        currentScreen = SCREEN_CODE.INGAME;
                    }
                    break;
                case SCREEN_CODE.OFFLINE:
                    {
                        // Offline reuses the in-game display but records OFFLINE, so OnBack can
                        // treat it separately.
                        DisplayInGameScreen();
                        currentScreen = SCREEN_CODE.OFFLINE;
                    }
                    break;
            }

            // Runs for every screen code, including ones the switch does not match.
            TouchManager.instance.SetActive(!Singleton<UIManager>.Instance.PopupPanel.CheckShowPopup());
        }

        void DisplayLoginScreen()
        {
            // A null texture restores the default cursor.
            UnityEngine.Cursor.SetCursor(null, Vector2.zero, CursorMode.Auto);
            StartCoroutine(RequestLoginScreen());
        }
        
        IEnumerator RequestLoginScreen()
        {
            // Waits half a second before showing the loading popup.
            yield return new WaitForSeconds(0.5f);

		    BDontDestroySingleton<PopupManager>.Instance.ShowLoadingScene(StringDecryptor.Decrypt(611273958));
		    
        }

        void DisplayLobbyScreen()
        {
            // Fish are cleared only if a game logic instance exists, for example not on a first
            // lobby visit.
            if (InGameLogicManager.Instance.bancaGameLogic != null)
            {
                InGameLogicManager.Instance.bancaGameLogic.fishCollection.RemoveALlFish();
            }
            Singleton<InGameManager>.Instance.Hide();
            Singleton<UIManager>.Instance.ShowScreen(UI_SCREEN_CODE.LOBBY);
            Singleton<BackgroundManager>.Instance.ShowScreen(BACKGROUND_SCREEN_CODE.LOBBY);
            BSingleton<AudioManager>.Instance.PlayMusicLobby();
        }

        void DisplayInGameScreen()
        {
            Singleton<UIManager>.Instance.ShowScreen(UI_SCREEN_CODE.INGAME);
            Singleton<BackgroundManager>.Instance.ShowScreen(BACKGROUND_SCREEN_CODE.INGAME);
            BSingleton<AudioManager>.Instance.PlayMusicInGame();
        }

        public void OnBack()
        {
            // A true result ends the back press here, so closing popups takes priority over screen
            // navigation.
            if (Singleton<UIManager>.Instance.PopupPanel.HideAllPopup())
            {
                return;
            }

            switch (currentScreen)
            {
                // Back does nothing on the login screen.
                case SCREEN_CODE.LOGIN:
                    {
                    }
                    break;
                case SCREEN_CODE.LOBBY:
                    {
                        Singleton<UIManager>.Instance.LobbyPanel.ClickBackBtnHandle();
                    }
                    break;
                case SCREEN_CODE.INGAME:
                    {
                        Singleton<UIManager>.Instance.InGamePanel.ClickBackBtnHandle();
                    }
                    break;
                case SCREEN_CODE.OFFLINE:
                    {
                        // In offline mode back is ignored; otherwise it acts like the in-game back
                        // button.
                        if (CONFIG.isModeOffline)
                        {
                            return;
                        }

                        Singleton<UIManager>.Instance.InGamePanel.ClickBackBtnHandle();
                    }
                    break;
            }
        }
    }
}
