namespace Tortanix.Scripts.Managers.Games.ThreeCard
{
    /// <summary>
    /// The list of the sessions whose jackpot was won, read from the server each time it opens.
    /// </summary>
    public class TcChickenManager : BSingleton<TcChickenManager>
    {
        private TcChickenContainer _container;

        protected override void Awake()
        {
            base.Awake();
            _container = gameObject.AddComponent<TcChickenContainer>();
        }

        public void Show()
        {
            gameObject.SetActive(true);
            BDontDestroySingleton<GameManager>.Instance.Connector.TcGetJackpotWinSessions(list =>
            {
                if (this)
                {
                    _container.Init(list);
                }
            });
        }

        public void Hide()
        {
            gameObject.SetActive(false);
        }
    }
}
