/*
 * Runs up to three mini-games at once in one scene: the current game is shown full size in
 * MainContainer, and earlier games are shrunk into side slots (GameContainers) under
 * MultiContainer. Start marks the user as in-game, loads the shared popups and opens the game
 * GameManager holds as current. AddGame creates or brings back a game, moves the previous current
 * game into a free slot, then updates CurrentGame, GameManager and the count label. RemoveGame
 * destroys a game's root and its popup holder. Static events tell listeners whether several games
 * are being played and which game is now in the main area.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Assets.Scripts.Managers.Games.MultiGames;
using Assets.Scripts.UIControls;
using Tortanix.Scripts.Enums;
using Tortanix.Scripts.Extentions;
using Tortanix.Scripts.Managers.Effects;
using Tortanix.Scripts.Managers.Games.ThreeCard;
using Tortanix.Scripts.Managers.Games.ZodiacCard;
using Tortanix.Scripts.Managers.Popups;
using Tortanix.Scripts.Managers.Sound.Effect;
using Tortanix.Scripts.Managers.Sound.Music;
using UnityEngine;
using UnityEngine.UI;

namespace Tortanix.Scripts.Managers.Games.MultiGames
{
    public class MultiGameManager : BSingleton<MultiGameManager>
    {
        /// <summary>
        /// Raised by AddGame when a previous current game is moved into a side slot.
        /// </summary>
        public delegate void PlayMultiGameDelegate();
        public static event PlayMultiGameDelegate OnPlayMultiGame;

        /// <summary>
        /// Raised by AddGame when there is no previous game object to move, and by RemoveGame when
        /// one game is left.
        /// </summary>
        public delegate void NonPlayMultiGameDelegate();
        public static event NonPlayMultiGameDelegate OnNonPlayMultiGame;

        /// <summary>
        /// Raised at the end of each AddGame call that passes the limit and same-game checks, with
        /// the new current game.
        /// </summary>
        public delegate void EventShowMainGame(EGame eGame);
        public static event EventShowMainGame OnShowMainGame;

        /// <summary>
        /// Updated only when the matching event has at least one subscriber, so it can lag behind
        /// the real state when nobody listens.
        /// </summary>
        [HideInInspector]
        public bool IsPlayMultiGame;
        public bool IsSoundOff;
        public bool IsMusicOff;

        public GameObject MainContainer;
        public GameObject MultiContainer;
        public GameObject PopupContainer;

        public GameObject AddMultiGame;
        public Button BtnAddGame1;
        public Button BtnAddGame2;
        /// <summary>
        /// Side slots; each one must carry a MultiGameElement whose GameId is NotChoose while the
        /// slot is free.
        /// </summary>
        public List<GameObject> GameContainers;
        public Button BtnMultiGame;
        /// <summary>
        /// Shows the count as "n\n/3", for example "2\n/3" with two games loaded.
        /// </summary>
        public Text TxtNumGame;

        [HideInInspector]
        public GameObject ListJackpot;
        [HideInInspector]
        public HeaderManager Header;
        [HideInInspector]
        public ChooseMultiGameContainer ChooseRoomManager;
        /// <summary>
        /// The game in the main area; AddGame reads the old value to move it aside before it
        /// overwrites it.
        /// </summary>
        public EGame CurrentGame;
        /// <summary>
        /// Per-game popup holders, created on demand by GetGamePopupContainer.
        /// </summary>
        private GameObject _tfGameObject;
        private GameObject _cowboyGameObject;
        private GameObject _vqzGameObject;
        private GameObject _farmGameObject;
        private GameObject _threeCardGameObject;
        private Transform _popupContainer;

        /// <summary>
        /// One root object per loaded game; AddGame caps this at three entries.
        /// </summary>
        private readonly Dictionary<EGame, GameObject> _dicGameId = new Dictionary<EGame, GameObject>();

        /// <summary>
        /// Scale given to a game when it moves into a side slot; it returns to Vector3.one when it
        /// is shown in the main area again.
        /// </summary>
        private readonly Vector3 _baseScale = new Vector3(0.4f, 0.4f, 1f);

        private void Start()
        {
            BtnMultiGame.onClick.AddListener(BtnChooseGameOnClick);
            BtnAddGame1.onClick.AddListener(BtnChooseGameOnClick);
            BtnAddGame2.onClick.AddListener(BtnChooseGameOnClick);
            // InitBasePopup must run before AddGame, because AddGame uses ChooseRoomManager, which
            // InitBasePopup loads.
            BDontDestroySingleton<GameManager>.Instance.UserState = EUserState.InGame;
            InitBasePopup();
            AddGame(BDontDestroySingleton<GameManager>.Instance.CurGame);
        }

        private void InitBasePopup()
        {
            // PopupContainer needs a child named "PopupGameContainer"; both the shared popups and
            // every per-game holder are parented here.
            _popupContainer = PopupContainer.transform.Find("PopupGameContainer");
            BDontDestroySingleton<PopupManager>.Instance.SetContainer(_popupContainer);

            ListJackpot = BDontDestroySingleton<ResourcesManager>.Instance.LoadGameObject(_popupContainer, "ListJackpot");
            Header = BDontDestroySingleton<ResourcesManager>.Instance.LoadGameObject<HeaderManager>(_popupContainer, "Header_BackForward");
            Header.ShowInfo(EUserState.InGame);
            ChooseRoomManager = BDontDestroySingleton<ResourcesManager>.Instance.LoadGameObject<ChooseMultiGameContainer>(_popupContainer, "ChooseMultiGameContainer");
        }

        /// <summary>
        /// On any exception, including a null holder for a game GetGamePopupContainer does not
        /// handle, the error and path are logged and popup is null, so callers must check it.
        /// </summary>
        public void LoadPopupObject(EGame gameId, string path, out GameObject popup)
        {
            try
            {
                popup = BDontDestroySingleton<ResourcesManager>.Instance.LoadGameObject(GetGamePopupContainer(gameId).transform, path);
            }
            catch (Exception ex)
            {                
                Debug.LogError(ex.Message + path);
                popup = null;
            }
        }

        /// <summary>
        /// Lazily creates one holder per game under _popupContainer, at zero position and unit
        /// scale, and reuses it afterwards. Once RemoveGame destroys it, Unity's null check is true
        /// again, so the next call makes a new one. Any game outside these five returns null.
        /// </summary>
        public GameObject GetGamePopupContainer(EGame gameId)
        {
            switch (gameId)
            {
                case EGame.VQZ:
                    if (_vqzGameObject != null)
                    {
                        return _vqzGameObject;
                    }
                    _vqzGameObject = new GameObject("VqzMultiGameContainer");
                    _vqzGameObject.transform.SetParent(_popupContainer);
                    _vqzGameObject.transform.localPosition = Vector3.zero;
                    _vqzGameObject.transform.localScale = Vector3.one;
                    return _vqzGameObject;
                case EGame.TaiXiu:
                    if (_tfGameObject != null)
                    {
                        return _tfGameObject;
                    }
                    _tfGameObject = new GameObject("TfMultiGameContainer");
                    _tfGameObject.transform.SetParent(_popupContainer);
                    _tfGameObject.transform.localPosition = Vector3.zero;
                    _tfGameObject.transform.localScale = Vector3.one;
                    return _tfGameObject;
                case EGame.Cowboy:
                    if (_cowboyGameObject != null)
                    {
                        return _cowboyGameObject;
                    }
                    _cowboyGameObject = new GameObject("CwbMultiGameContainer");
                    _cowboyGameObject.transform.SetParent(_popupContainer);
                    _cowboyGameObject.transform.localPosition = Vector3.zero;
                    _cowboyGameObject.transform.localScale = Vector3.one;
                    return _cowboyGameObject;
                case EGame.Farm:
                    if (_farmGameObject != null)
                    {
                        return _farmGameObject;
                    }
                    _farmGameObject = new GameObject("FMultiGameContainer");
                    _farmGameObject.transform.SetParent(_popupContainer);
                    _farmGameObject.transform.localPosition = Vector3.zero;
                    _farmGameObject.transform.localScale = Vector3.one;
                    return _farmGameObject;
                case EGame.ThreeCard:
                    if (_threeCardGameObject != null)
                    {
                        return _threeCardGameObject;
                    }
                    _threeCardGameObject = new GameObject("TcMultiGameContainer");
                    _threeCardGameObject.transform.SetParent(_popupContainer);
                    _threeCardGameObject.transform.localPosition = Vector3.zero;
                    _threeCardGameObject.transform.localScale = Vector3.one;
                    return _threeCardGameObject;
            }
            return null;
        }

        /// <summary>
        /// Add game to MultiGame
        /// </summary>
        /// <param name="gameId"></param>
        public void AddGame(EGame gameId)
        {
            // The chooser is hidden first, so it also closes when the limit message is shown.
            ChooseRoomManager.gameObject.SetActive(false);

            if (_dicGameId.ContainsKey(gameId) == false)
            {
                #region Instantiate game object then hide it.


                // The three-game limit applies only to games not loaded yet; a game that is
                // already loaded can always be switched to.
                if (_dicGameId.Count >= 3)
                {
                    BDontDestroySingleton<PopupManager>.Instance.ShowMessageConfirm("Bạn được phép chơi đồng thời tối đa 3 game", null);
                    return;
                }
               
                // The new root goes first among MainContainer's children, ahead of objects added
                // earlier.
                var gameObj = new GameObject();
                gameObj.transform.SetParent(MainContainer.transform);
                gameObj.transform.localPosition = Vector3.zero;
                gameObj.transform.localScale = Vector3.one;
                gameObj.transform.SetAsFirstSibling();

                switch (gameId)
                {
                    case EGame.VQZ:                        
                        gameObj.name = "VongQuayZodiac";
                        BDontDestroySingleton<ResourcesManager>.Instance.LoadGameObject(gameObj.transform, "VQZ_CanvasGame");
                        break;
                    case EGame.TaiXiu:                        
                        gameObj.name = "Taixiu";
                        // The TaiXiu and ThreeCard panels are activated by hand after loading; the
                        // other prefabs are used as loaded. For any other EGame the root stays
                        // empty but is still counted.
                        var panel = BDontDestroySingleton<ResourcesManager>.Instance.LoadGameObject(gameObj.transform, "TaiXiu_Panel");
                        panel.SetActive(true);
                        break;
                    case EGame.Cowboy:
                        gameObj.name = "CowBoy";
                        BDontDestroySingleton<ResourcesManager>.Instance.LoadGameObject(gameObj.transform, "CAB_CanvasGame");
                        break;
                    case EGame.Farm:
                        gameObj.name = "BaoXiNongTrai";
                        BDontDestroySingleton<ResourcesManager>.Instance.LoadGameObject(gameObj.transform, "BXN_CanvasGame");
                        break;
                    case EGame.ThreeCard:
                        gameObj.name = "3Cay";
                        var tcpanel = BDontDestroySingleton<ResourcesManager>.Instance.LoadGameObject(gameObj.transform, "3 Cay_Panel");
                        tcpanel.SetActive(true);
                        break;
                }


                _dicGameId.Add(gameId, gameObj);
                #endregion

            }
            else
            {
                if (_dicGameId.Count > 3)
                {
                    BDontDestroySingleton<PopupManager>.Instance.ShowMessageConfirm("Bạn được phép chơi đồng thời tối đa 3 game", null);
                    return;
                }

                // The game already shown in the main area stays where it is.
                if (gameId == CurrentGame)
                {
                    return;
                }

                // Frees the side slot that held this game so it can be reused.
                foreach (var container in GameContainers)
                {
                    var element = container.GetComponent<MultiGameElement>();
                    if (element.GameId == gameId)
                    {
                        element.GameId = EGame.NotChoose;
                    }
                }

                // Takes the game back from its side slot into the main area at full scale.
                _dicGameId[gameId].transform.parent = MainContainer.transform;
                _dicGameId[gameId].transform.localPosition = Vector3.zero;
                _dicGameId[gameId].transform.localScale = Vector3.one;
                _dicGameId[gameId].transform.SetAsFirstSibling();
            }

            // Shows AddMultiGame once a second game exists; it is hidden again only in RemoveGame.
            if (_dicGameId.Count > 1)
            {
                AddMultiGame.SetActive(true);
            }

            #region Move gameObj to MultiGame container.
            GameObject currentGameObject;
            // TryGetValue leaves currentGameObject null when CurrentGame is not loaded, for
            // example on the first AddGame or after it was removed, so nothing is moved aside.
            _dicGameId.TryGetValue(CurrentGame, out currentGameObject);

            if (currentGameObject != null)
            {
                if (OnPlayMultiGame != null)
                {
                    OnPlayMultiGame();
                    IsPlayMultiGame = true;
                }
                // When every slot is taken, getEmptyGameContainer falls back to slot 0 and this
                // line overwrites that slot's GameId.
                var container = getEmptyGameContainer();
                container.SetActive(true);
                container.GetComponent<MultiGameElement>().GameId = CurrentGame;
                currentGameObject.transform.SetParent(container.transform);
                currentGameObject.transform.localScale = _baseScale;
                // The y offset depends on the game being moved. The same call also moves
                // MultiContainer, but ChangeGameContainerPosition sets it again below for the new
                // game. Example: moving TaiXiu aside for VQZ puts the slot's game at y 85 and
                // MultiContainer first at 110, then at 140.
                currentGameObject.transform.localPosition = new Vector3(
                    0, 
                    ChangeMultiGameContainerPosition(CurrentGame), 0);
                currentGameObject.transform.SetAsFirstSibling();
            }
            else
            {
                if (OnNonPlayMultiGame != null)
                {
                    OnNonPlayMultiGame();
                    IsPlayMultiGame = false;
                }
            }

            #endregion
            CurrentGame = gameId;
            BDontDestroySingleton<GameManager>.Instance.CurGame = gameId;
            ChangeGameContainerPosition(CurrentGame);            
            TxtNumGame.text = _dicGameId.Count + "\n/3";

            if (OnShowMainGame != null)
            {
                OnShowMainGame(CurrentGame);
            }
            // Hides slots that no longer hold a game, such as one cleared in the branch above.
            DisableExtraContainers();
        }

        /// <summary>
        /// gameId must be loaded, or the dictionary indexer throws KeyNotFoundException. The side
        /// slot that held the game keeps its GameId here.
        /// </summary>
        public void RemoveGame(EGame gameId)
        {
            Destroy(_dicGameId[gameId]);
            _dicGameId.Remove(gameId);

            // If no holder existed yet, GetGamePopupContainer creates one here and it is destroyed
            // straight away.
            var popupContainer = GetGamePopupContainer(gameId);
            if (popupContainer != null)
            {
                Destroy(popupContainer);
            }
            ChooseRoomManager.UnloadGame(gameId);
            TxtNumGame.text = _dicGameId.Count + "\n/3";
            // With one game left, multi mode ends; AddMultiGame is hidden only when the event has
            // a subscriber.
            if (_dicGameId.Count == 1)
            {
                if (OnNonPlayMultiGame != null)
                {
                    OnNonPlayMultiGame();
                    IsPlayMultiGame = false;
                    AddMultiGame.SetActive(false);
                }
            }          
        }

        private void BtnChooseGameOnClick()
        {
            // SlotRoom is set to 1 before the chooser opens, and the chooser gets the games that
            // are loaded now.
            BDontDestroySingleton<GameManager>.Instance.SlotRoom = 1;
            ChooseRoomManager.Show(_dicGameId.Keys.ToList());
        }

        private void DisableExtraContainers()
        {
            foreach (var container in GameContainers)
            {
                if (container.GetComponent<MultiGameElement>().GameId == EGame.NotChoose)
                {
                    container.SetActive(false);
                }
            }
        }

        /// <summary>
        /// Returns the first free slot, or slot 0 when all slots are taken.
        /// </summary>
        private GameObject getEmptyGameContainer()
        {
            foreach (var container in GameContainers)
            {
                if (container.GetComponent<MultiGameElement>().GameId == EGame.NotChoose)
                {
                    return container;
                }
            }
            return GameContainers[0];
        }

        /// <summary>
        /// Returns the y offset of a game placed in a side slot and moves MultiContainer for that
        /// game. MiniPoker, HiLo and unlisted games return 0 and leave MultiContainer where it is.
        /// </summary>
        private float ChangeMultiGameContainerPosition(EGame eGame)
        {
            switch (eGame)
            {
                case EGame.VQZ:
                    MultiContainer.transform.localPosition = new Vector3(0, 140, 0);
                    return 90;
                case EGame.Cowboy:
                    MultiContainer.transform.localPosition = new Vector3(0, 140, 0);
                    return 90;
                case EGame.TaiXiu:
                    MultiContainer.transform.localPosition = new Vector3(0, 110, 0);
                    return 85;
                case EGame.MiniPoker:
                    break;
                case EGame.HiLo:
                    break;
                case EGame.Farm:
                    MultiContainer.transform.localPosition = new Vector3(0, 140, 0);
                    return 90;
                case EGame.ThreeCard:
                    MultiContainer.transform.localPosition = new Vector3(0, 165, 0);
                    return 90;
            }
            return 0;
        }

        /// <summary>
        /// Uses the same MultiContainer heights as ChangeMultiGameContainerPosition, applied for
        /// the game now in the main area.
        /// </summary>
        private void ChangeGameContainerPosition(EGame eGame)
        {
            switch (eGame)
            {
                case EGame.VQZ:
                    MultiContainer.transform.localPosition = new Vector3(0, 140, 0);
                    break;
                case EGame.Cowboy:
                    MultiContainer.transform.localPosition = new Vector3(0, 140, 0);
                    break;
                case EGame.TaiXiu:
                    MultiContainer.transform.localPosition = new Vector3(0, 110, 0);
                    break;
                case EGame.MiniPoker:
                    break;
                case EGame.HiLo:
                    break;
                case EGame.Farm:
                    MultiContainer.transform.localPosition = new Vector3(0, 140, 0);
                    break;
                case EGame.ThreeCard:
                    MultiContainer.transform.localPosition = new Vector3(0, 165, 0);
                    break;
            }
        }
    }
}
