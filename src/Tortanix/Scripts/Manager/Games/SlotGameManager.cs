using Tortanix.Scripts.Connection;
using Tortanix.Scripts.Enums;
using Tortanix.Scripts.Managers.Games.MultiGames;
using UnityEngine;

namespace Tortanix.Scripts.Manager.Games
{
    /// <summary>
    /// A slot game's root (Cowboy, VQZ, Farm): it holds the view, controller and model, opens the
    /// hub, loads the game's screens and popups, and switches between the sub-games (normal spin,
    /// auto spin, free spins, bonus and x2). A sub-game started over another keeps it as its last
    /// game and hands back to it when it ends.
    /// </summary>
    public abstract class SlotGameManager<TManager, TView, TController, TModel, THub> : BSingleton<TManager>
        where TManager : MonoBehaviour
        where THub : BHub
    {
        public TView View;
        public TController Controller;
        public TModel Model;
        /// <summary>
        /// The screens from LoadGameObject are made under this container.
        /// </summary>
        public Transform MainContainer;

        [HideInInspector]
        public ISubGame CurSubGame;

        private ISubGame _normalSpinGame;
        private ISubGame _bonusGame;
        private ISubGame _autoSpinGame;
        private ISubGame _freeSpinGame;
        private ISubGame _x2Game;

        public THub Hub { get; private set; }

        /// <summary>
        /// The game's place in the multi-game window.
        /// </summary>
        protected abstract EGame Game { get; }

        /// <summary>
        /// True while another game is shown full size and this one sits in a side slot.
        /// </summary>
        public bool IsPlayingMinimize
        {
            get
            {
                return MultiGameManager.Instance != null && MultiGameManager.Instance.CurrentGame != Game;
            }
        }

        protected override void Awake()
        {
            base.Awake();
            Hub = gameObject.AddComponent<THub>();
        }

        /// <summary>
        /// The hub is opened in trial play too, so that PlayReal can join a room later.
        /// </summary>
        protected virtual void Start()
        {
            Hub.Init();
        }

        private void OnDestroy()
        {
            if (Hub != null)
            {
                Hub.DisableReconnect();
                // Leaving settles the seat on the server (an x2 offer, free spins): once the hub has
                // left, the account is read again for the lobby's header.
                if (Hub.Connection != null) Hub.Connection.OnClosed += connection => BDontDestroySingleton<GameManager>.Instance.UpdateAccount();
                Hub.Reset();
            }
        }

        public void LoadGameObject(string path, out GameObject obj)
        {
            obj = BDontDestroySingleton<ResourcesManager>.Instance.LoadGameObject(MainContainer, path);
        }

        public void LoadObjectPopup(string path, out GameObject obj)
        {
            MultiGameManager.Instance.LoadPopupObject(Game, path, out obj);
        }

        #region Sub-games

        public void SetNormalSpinGame(ISubGame game)
        {
            _normalSpinGame = game;
        }

        public void SetBonusGame(ISubGame game)
        {
            _bonusGame = game;
        }

        public void SetAutoSpinGame(ISubGame game)
        {
            _autoSpinGame = game;
        }

        public void SetFreeSpinGame(ISubGame game)
        {
            _freeSpinGame = game;
        }

        public void SetX2Game(ISubGame game)
        {
            _x2Game = game;
        }

        public void PlayAutoSpin()
        {
            PlaySubGame(_autoSpinGame);
        }

        public void PlayFreeSpin()
        {
            PlaySubGame(_freeSpinGame);
        }

        public void PlayBonusGame()
        {
            PlaySubGame(_bonusGame);
        }

        public void PlayX2Game()
        {
            PlaySubGame(_x2Game);
        }

        /// <summary>
        /// Pauses the current sub-game and starts the given one over it; starting the current one
        /// again changes nothing, so no game becomes its own last game.
        /// </summary>
        private void PlaySubGame(ISubGame game)
        {
            if (CurSubGame == game)
            {
                return;
            }
            CurSubGame.PlayPause();
            game.SetLastGame(CurSubGame);
            CurSubGame = game;
            game.PlayStart();
        }

        /// <summary>
        /// One step of the current sub-game, once the last spin and its effects are done.
        /// </summary>
        public void PlayCurGameOnce()
        {
            CurSubGame.PlayOne();
        }

        public void ResumeLastGame()
        {
            ResumeLastGame(CurSubGame);
        }

        /// <summary>
        /// Ends the given sub-game; when it is the current one, its last game (normal spin if it
        /// has none) becomes current again and resumes.
        /// </summary>
        public void ResumeLastGame(ISubGame game)
        {
            game.PlayStop();
            if (CurSubGame != game || game == _normalSpinGame)
            {
                return;
            }
            ISubGame last = game.GetLastGame() ?? _normalSpinGame;
            game.SetLastGame(null);
            CurSubGame = last;
            last.PlayResume();
        }

        public void OnBonusGameEnd()
        {
            ResumeLastGame(_bonusGame);
        }

        public void OnX2GameEnd()
        {
            ResumeLastGame(_x2Game);
        }

        #endregion
    }
}
