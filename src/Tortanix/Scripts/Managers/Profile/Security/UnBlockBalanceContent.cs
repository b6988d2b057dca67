using Assets.Scripts.Managers.Profile.Security;

namespace Tortanix.Scripts.Managers.Profile.Security
{
    /// <summary>
    /// The vault form that takes a locked amount back into the balance.
    /// </summary>
    public class UnBlockBalanceContent : BlockBalanceContent
    {
        public new UnBlockBalanceContent Init(TypeBlock type)
        {
            base.Init(type);
            return this;
        }

        protected override void Send(long amount, string captcha)
        {
            BDontDestroySingleton<GameManager>.Instance.Connector.UnReserverBalance(Type, amount, captcha, Done, Fail);
        }
    }
}
