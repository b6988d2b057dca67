namespace Assets.Scripts.Models.Shop
{
    using Newtonsoft.Json;

    /// <summary>
    /// There are no JsonProperty attributes, so fields bind by property name. Nickname is object
    /// and holds whatever JSON value arrives, so callers must check its type.
    /// </summary>
    public class ZonSystemTransferResultModel
    {
        #region PROPERTIES
        /// <summary>
        /// Số dư ZON.
        /// </summary>
        public long ZonBalance { get; set; }

        /// <summary>
        /// Số dư ZEN.
        /// </summary>
        public int ZeniBalance { get; set; }

        /// <summary>
        /// Id.
        /// </summary>
        public int AccountID { get; set; }

        /// <summary>
        /// Tên tài khoản.
        /// </summary>
        public string Username { get; set; }

        /// <summary>
        /// Tên nhân vật.
        /// </summary>
        public object Nickname { get; set; }

        /// <summary>
        /// Mã đáp ứng.
        /// </summary>
        public int ResponseStatus { get; set; }
        #endregion
    }

}
