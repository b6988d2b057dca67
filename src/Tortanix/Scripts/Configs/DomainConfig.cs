/*
 * Holds the service addresses the client uses, one public string property per endpoint, and fills
 * them all from a single local root when constructed. The constructor picks SetToAlpha or
 * SetToPublic by config type, and both pass ServerRoot, built from the GAME_SERVER_PORT
 * environment variable, to PointAt. PointAt sets AssetBundleUrl directly, then walks every public
 * writable string property by reflection and assigns the root followed by that property's own
 * name. The properties are plain pass-throughs over private fields with no checks, so callers can
 * overwrite any address afterward, and a later SetToAlpha or SetToPublic call replaces every one
 * of them again.
 */
using System.Diagnostics;
using Tortanix.Scripts.Enums;

namespace Tortanix.Scripts.Configs
{
    /// <summary>
    /// An instance has usable addresses only after construction with a config type the constructor
    /// handles; otherwise every property stays null. Because PointAt finds properties by
    /// reflection, adding a public string property with a setter gives it an address automatically,
    /// with no change to PointAt.
    /// </summary>
    public class DomainConfig
    {
        /// <summary>
        /// A public field, not a property, so the reflection loop in PointAt never sees it; that is
        /// why PointAt assigns it on its own line. For Alpha or Real the initializer's value is
        /// overwritten during construction, and for any other config type it is kept.
        /// </summary>
        public string AssetBundleUrl = StringDecryptor.Decrypt(611303170);

        /// <summary>
        /// Like every backing field here, this starts null and only gets a value through its
        /// property's setter, which PointAt invokes by reflection.
        /// </summary>
        private string _captchaProfile;

        public string CaptchaProfile
        {
            get { return this._captchaProfile; }
            // The setter stores whatever it is given, null included, with no validation; the same
            // holds for every setter in this class.
            set { this._captchaProfile = value; }
        }

        private string _captchaIdAccount;

        public string CaptchaIdAccount
        {
            get { return this._captchaIdAccount; }
            set { this._captchaIdAccount = value; }
        }

        /// <summary>
        /// CaptchaGiftCode and DomainGiftCode get separate root-level addresses even though both
        /// names mention gift codes.
        /// </summary>
        private string _captchaGiftCode;

        public string CaptchaGiftCode
        {
            get { return this._captchaGiftCode; }
            set { this._captchaGiftCode = value; }
        }

        private string _domainAccount;

        /// <summary>
        /// This attribute hides only the property row in debugger windows; the private field it
        /// wraps has no such attribute. GetProperties ignores the attribute, so PointAt still
        /// assigns the property.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public string DomainAccount
        {
            get { return this._domainAccount; }
            set { this._domainAccount = value; }
        }

        /// <summary>
        /// Gets the root plus "CreateAccount", a sibling of DomainAccount rather than a path
        /// beneath it, because PointAt never joins one property's value onto another's.
        /// </summary>
        private string _createAccount;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public string CreateAccount
        {
            get { return this._createAccount; }
            set { this._createAccount = value; }
        }

        private string _authentication;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public string Authentication
        {
            get { return this._authentication; }
            set { this._authentication = value; }
        }

        /// <summary>
        /// The field is spelled _checkOTP, but only the property name reaches the address, so the
        /// path segment is "CheckOtp" with that exact casing.
        /// </summary>
        private string _checkOTP;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public string CheckOtp
        {
            get { return this._checkOTP; }
            set { this._checkOTP = value; }
        }

        private string _updateAvatar;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public string UpdateAvatar
        {
            get { return this._updateAvatar; }
            set { this._updateAvatar = value; }
        }

        /// <summary>
        /// Renaming any property here changes the address the client requests, because the name
        /// itself is the path. This one yields .../CheckAuthenticated.
        /// </summary>
        private string _checkAuthenticated;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public string CheckAuthenticated
        {
            get { return this._checkAuthenticated; }
            set { this._checkAuthenticated = value; }
        }

        private string _logout;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public string Logout
        {
            get { return this._logout; }
            set { this._logout = value; }
        }

        /// <summary>
        /// CheckAccountExisted and CheckNicknameExisted differ only in the middle word, and each
        /// becomes its own path segment under the same root.
        /// </summary>
        private string _checkAccountExisted;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public string CheckAccountExisted
        {
            get { return this._checkAccountExisted; }
            set { this._checkAccountExisted = value; }
        }

        private string _checkNicknameExisted;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public string CheckNicknameExisted
        {
            get { return this._checkNicknameExisted; }
            set { this._checkNicknameExisted = value; }
        }

        private string _getAccountInfo;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public string GetAccountInfo
        {
            get { return this._getAccountInfo; }
            set { this._getAccountInfo = value; }
        }

        /// <summary>
        /// GetAccountBalance and DomainAccountBalance are assigned independently; with port 5080
        /// they become .../GetAccountBalance and .../DomainAccountBalance.
        /// </summary>
        private string _getAccountBalance;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public string GetAccountBalance
        {
            get { return this._getAccountBalance; }
            set { this._getAccountBalance = value; }
        }

        private string _changePassword;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public string ChangePassword
        {
            get { return this._changePassword; }
            set { this._changePassword = value; }
        }

        private string _resetPassword;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public string ResetPassword
        {
            get { return this._resetPassword; }
            set { this._resetPassword = value; }
        }

        private string _updateAccount;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public string UpdateAccount
        {
            get { return this._updateAccount; }
            set { this._updateAccount = value; }
        }

        private string _removeAccountAssociate;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public string RemoveAccountAssociate
        {
            get { return this._removeAccountAssociate; }
            set { this._removeAccountAssociate = value; }
        }
        
        /// <summary>
        /// Each SmsPlus name yields its own root-level address; DomainSmsPlusService is not used as
        /// a prefix for the entries that follow.
        /// </summary>
        private string _domainSmsPlusService;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public string DomainSmsPlusService
        {
            get { return this._domainSmsPlusService; }
            set { this._domainSmsPlusService = value; }
        }

        private string _getSmsPlusInfo;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public string GetSmsPlusInfo
        {
            get { return this._getSmsPlusInfo; }
            set { this._getSmsPlusInfo = value; }
        }

        private string _createSmsPlusService;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public string CreateSmsPlusService
        {
            get { return this._createSmsPlusService; }
            set { this._createSmsPlusService = value; }
        }

        private string _cancelSMSPlusService;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public string CancelSMSPlusService
        {
            get { return this._cancelSMSPlusService; }
            set { this._cancelSMSPlusService = value; }
        }

        private string _smsPlusUpdateService;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public string SmsPlusUpdateService
        {
            get { return this._smsPlusUpdateService; }
            set { this._smsPlusUpdateService = value; }
        }

        /// <summary>
        /// DomainOpenId, LoginFbUrl and LoginGgUrl are set independently, each as the root plus its
        /// own name.
        /// </summary>
        private string _domainOpenId;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public string DomainOpenId
        {
            get { return this._domainOpenId; }
            set { this._domainOpenId = value; }
        }

        private string _loginFbUrl;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public string LoginFbUrl
        {
            get { return this._loginFbUrl; }
            set { this._loginFbUrl = value; }
        }

        private string _loginGgUrl;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public string LoginGgUrl
        {
            get { return this._loginGgUrl; }
            set { this._loginGgUrl = value; }
        }
        
        /// <summary>
        /// Resolves to .../DomainRegisterOpenId, the same root as DomainOpenId with a different
        /// final segment.
        /// </summary>
        private string _domainRegisterOpenId;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public string DomainRegisterOpenId
        {
            get { return this._domainRegisterOpenId; }
            set { this._domainRegisterOpenId = value; }
        }

        private string _createAccountAssociate;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public string CreateAccountAssociate
        {
            get { return this._createAccountAssociate; }
            set { this._createAccountAssociate = value; }
        }

        private string _accountAssociateOtp;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public string AccountAssociateOtp
        {
            get { return this._accountAssociateOtp; }
            set { this._accountAssociateOtp = value; }
        }

        /// <summary>
        /// DomainAccountHistory and the history getters below it are all siblings at the root, not
        /// nested paths.
        /// </summary>
        private string _domainAccountHistory;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public string DomainAccountHistory
        {
            get { return this._domainAccountHistory; }
            set { this._domainAccountHistory = value; }
        }

        private string _getAccountHistory;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public string GetAccountHistory
        {
            get { return this._getAccountHistory; }
            set { this._getAccountHistory = value; }
        }

        private string _getCashOutDetail;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public string GetCashOutDetail
        {
            get { return this._getCashOutDetail; }
            set { this._getCashOutDetail = value; }
        }

        private string _getAccountTransferHistory;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public string GetAccountTransferHistory
        {
            get { return this._getAccountTransferHistory; }
            set { this._getAccountTransferHistory = value; }
        }

        private string _domainAccountBalance;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public string DomainAccountBalance
        {
            get { return this._domainAccountBalance; }
            set { this._domainAccountBalance = value; }
        }

        private string _getAccountStock;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public string GetAccountStock
        {
            get { return this._getAccountStock; }
            set { this._getAccountStock = value; }
        }
        
        private string _reserveBalance;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public string ReserveBalance
        {
            get { return this._reserveBalance; }
            set { this._reserveBalance = value; }
        }
        
        /// <summary>
        /// The property name UnReserverBalance, spelled as it stands, is the path segment the
        /// client will call.
        /// </summary>
        private string _unReserverBalance;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public string UnReserverBalance
        {
            get { return this._unReserverBalance; }
            set { this._unReserverBalance = value; }
        }

        #region CASH IN

        /// <summary>
        /// The DomainCashIn property is assigned like any other entry in this region: root plus its
        /// name, with nothing appended by the members below it.
        /// </summary>
        private string _domainCashIn;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public string DomainCashIn
        {
            get { return this._domainCashIn; }
            set { this._domainCashIn = value; }
        }
        
        private string _topup;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public string Topup
        {
            get { return this._topup; }
            set { this._topup = value; }
        }

         private string _bankTopup;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public string BankTopup
        {
            get { return this._bankTopup; }
            set { this._bankTopup = value; }
        }

        private string _getListBank;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public string GetListBank
        {
            get { return this._getListBank; }
            set { this._getListBank = value; }
        }

        private string _getListTelco;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public string GetListTelco
        {
            get { return this._getListTelco; }
            set { this._getListTelco = value; }
        }

        /// <summary>
        /// DomainCashInGlobal is its own address and does not replace DomainCashIn; both are
        /// assigned.
        /// </summary>
        private string _domainCashInGlobal;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public string DomainCashInGlobal
        {
            get { return this._domainCashInGlobal; }
            set { this._domainCashInGlobal = value; }
        }

        /// <summary>
        /// The attribute sits on the line just after the field here, but it still applies to the
        /// property that follows, exactly as elsewhere.
        /// </summary>
        private string _myCardCreateTransactionUseCard;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public string MyCardCreateTransactionUseCard
        {
            get { return this._myCardCreateTransactionUseCard; }
            set { this._myCardCreateTransactionUseCard = value; }
        }

        private string _myCardGetBillingPayment;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public string MyCardGetBillingPayment
        {
            get { return this._myCardGetBillingPayment; }
            set { this._myCardGetBillingPayment = value; }
        }

        private string _myCardCreateTransactionBilling;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public string MyCardCreateTransactionBilling
        {
            get { return this._myCardCreateTransactionBilling; }
            set { this._myCardCreateTransactionBilling = value; }
        }

        private string _myCardCreateTransactionEWallet;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public string MyCardCreateTransactionEWallet
        {
            get { return this._myCardCreateTransactionEWallet; }
            set { this._myCardCreateTransactionEWallet = value; }
        }

        private string _getListMethodsMyCard;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public string GetListMethodsMyCard
        {
            get { return this._getListMethodsMyCard; }
            set { this._getListMethodsMyCard = value; }
        }

        private string _getListMethodPayoneQ;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public string GetListMethodPayoneQ
        {
            get { return this._getListMethodPayoneQ; }
            set { this._getListMethodPayoneQ = value; }
        }

        /// <summary>
        /// Becomes .../GetListAmount under whatever root PointAt receives.
        /// </summary>
        private string _getListAmount;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public string GetListAmount
        {
            get { return this._getListAmount; }
            set { this._getListAmount = value; }
        }
        

        #endregion

        #region CASH OUT


        /// <summary>
        /// The DomainCashOut property gets the same root-plus-name form as DomainCashIn, with its
        /// own final segment.
        /// </summary>
        private string _domainCashOut;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public string DomainCashOut
        {
            get { return this._domainCashOut; }
            set { this._domainCashOut = value; }
        }
        
        private string _getTelco;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public string GetTelco
        {
            get { return this._getTelco; }
            set { this._getTelco = value; }
        }

        #endregion

        #region CASH TRANSFER

        private string _getListSystemTransfer;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public string GetListSystemTransfer
        {
            get { return this._getListSystemTransfer; }
            set { this._getListSystemTransfer = value; }
        }
        
        /// <summary>
        /// The property name TranferSystemCreateTrans is used verbatim as the path segment.
        /// </summary>
        private string _tranferSystemCreateTrans;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public string TranferSystemCreateTrans
        {
            get { return this._tranferSystemCreateTrans; }
            set { this._tranferSystemCreateTrans = value; }
        }
        
        /// <summary>
        /// TransferZonSystemConfirm and TransferSystemConfirm are two distinct addresses differing
        /// by one word in the path.
        /// </summary>
        private string _transferZonSystemConfirm;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public string TransferZonSystemConfirm
        {
            get { return this._transferZonSystemConfirm; }
            set { this._transferZonSystemConfirm = value; }
        }

        private string _transferSystemConfirm;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public string TransferSystemConfirm
        {
            get { return this._transferSystemConfirm; }
            set { this._transferSystemConfirm = value; }
        }

        private string _getTelcoExchange;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public string GetTelcoExchange
        {
            get { return this._getTelcoExchange; }
            set { this._getTelcoExchange = value; }
        }

        private string _topupTelco;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public string TopupTelco
        {
            get { return this._topupTelco; }
            set { this._topupTelco = value; }
        }

        private string _topupTelcoConfirm;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public string TopupTelcoConfirm
        {
            get { return this._topupTelcoConfirm; }
            set { this._topupTelcoConfirm = value; }
        }
        
        

        #endregion

        #region BUY CARD

        private string _getProducts;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public string GetProducts
        {
            get { return this._getProducts; }
            set { this._getProducts = value; }
        }
        
        private string _getCardValue;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public string GetCardValue
        {
            get { return this._getCardValue; }
            set { this._getCardValue = value; }
        }

        private string _buyCard;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public string BuyCard
        {
            get { return this._buyCard; }
            set { this._buyCard = value; }
        }

        /// <summary>
        /// The ConfirmBuyCard and BuyCard properties are assigned separately; the order
        /// GetProperties returns them in does not matter, since no assignment reads another.
        /// </summary>
        private string _confirmBuyCard;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public string ConfirmBuyCard
        {
            get { return this._confirmBuyCard; }
            set { this._confirmBuyCard = value; }
        }

		#endregion

		#region TRANSFER ACCOUNT

		/// <summary>
		/// The TransferAccount property becomes .../TransferAccount, independent of the CASH
		/// TRANSFER entries above.
		/// </summary>
		private string _transferAccount;
		
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public string TransferAccount
		{
			get { return this._transferAccount; }
			set { this._transferAccount = value; }
		}

		private string _confirmTransferAccount;
		
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public string ConfirmTransferAccount
		{
			get { return this._confirmTransferAccount; }
			set { this._confirmTransferAccount = value; }
		}
		#endregion

        #region AGENCY

        private string _getAgency;
		
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public string GetAgency {
            get { return this._getAgency; }
            set { this._getAgency = value; }
        }

		#endregion

		#region FRIEND CODE

		/// <summary>
		/// DomainFriendCode is not combined with the friend-code getters; each gets root plus its
		/// own name.
		/// </summary>
		private string _domainFriendCode;
		
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public string DomainFriendCode
		{
			get { return this._domainFriendCode; }
			set { this._domainFriendCode = value; }
		}
		
		private string _getFriendCodeInfo;
		
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public string GetFriendCodeInfo
		{
			get { return this._getFriendCodeInfo; }
			set { this._getFriendCodeInfo = value; }
		}
		
		private string _genFriendCode;
		
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public string GenFriendCode
		{
			get { return this._genFriendCode; }
			set { this._genFriendCode = value; }
		}

		private string _useFriendCode;
		
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public string UseFriendCode
		{
			get { return this._useFriendCode; }
			set { this._useFriendCode = value; }
		}

		private string _getFriendCodeDetails;
		
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public string GetFriendCodeDetails
		{
			get { return this._getFriendCodeDetails; }
			set { this._getFriendCodeDetails = value; }
		}

		#endregion

		#region GIFT CODE

		/// <summary>
		/// The DomainGiftCode property is set independently of the CaptchaGiftCode property, though
		/// both are gift-code related by name.
		/// </summary>
		private string _domainGiftCode;
		
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public string DomainGiftCode
		{
			get { return this._domainGiftCode; }
			set { this._domainGiftCode = value; }
		}
		
		private string _useGiftCode;
		
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public string UseGiftCode
		{
			get { return this._useGiftCode; }
			set { this._useGiftCode = value; }
		}

		/// <summary>
		/// CreateCampaign and ConfirmCreateCampaign are separate paths; the shared word does not
		/// link them in PointAt.
		/// </summary>
		private string _createCampaign;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public string CreateCampaign
		{
			get { return this._createCampaign; }
			set { this._createCampaign = value; }
		}

		private string _confirmCreateCampaign;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public string ConfirmCreateCampaign
		{
			get { return this._confirmCreateCampaign; }
			set { this._confirmCreateCampaign = value; }
		}
		
		private string _cancelGiftCode;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public string CancelGiftCode
		{
			get { return this._cancelGiftCode; }
			set { this._cancelGiftCode = value; }
		}
		
		/// <summary>
		/// Resolves to .../GetCampaignsManager, with the plural form kept as written.
		/// </summary>
		private string _getCampaignsManager;
		
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public string GetCampaignsManager
		{
			get { return this._getCampaignsManager; }
			set { this._getCampaignsManager = value; }
		}
		
		private string _getCampaignDetail;
		
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public string GetCampaignDetail
		{
			get { return this._getCampaignDetail; }
			set { this._getCampaignDetail = value; }
		}
		
		private string _getCampaignsHistory;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public string GetCampaignsHistory
		{
			get { return this._getCampaignsHistory; }
			set { this._getCampaignsHistory = value; }
		}

		private string _getRank;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public string GetRank
		{
			get { return this._getRank; }
			set { this._getRank = value; }
		}

		#endregion

		#region OTP UNREGISTER

        private string _domainOtpUrl;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public string DomainOtpUrl {
            get { return this._domainOtpUrl; }
            set { this._domainOtpUrl = value; }
        }

        /// <summary>
        /// ActiveOtpUrl and UnRegOtpUrl also keep the full root, since only the HubUrl suffix
        /// triggers removal of the scheme.
        /// </summary>
        private string _activeOtpUrl;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public string ActiveOtpUrl {
            get { return this._activeOtpUrl; }
            set { this._activeOtpUrl = value; }
        }

        private string _unRegOtpUrl;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public string UnRegOtpUrl {
            get { return this._unRegOtpUrl; }
            set { this._unRegOtpUrl = value; }
        }

		#endregion

		#region LINK

        private string _linkFanPage;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public string LinkFanPage {
            get { return this._linkFanPage; }
            set { this._linkFanPage = value; }
        }

        private string _linkEvent;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public string LinkEvent {
            get { return this._linkEvent; }
            set { this._linkEvent = value; }
        }

        private string _linkGuide;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public string LinkGuide {
            get { return this._linkGuide; }
            set { this._linkGuide = value; }
        }

        /// <summary>
        /// Resolves to .../LinkZeniGuide, distinct from LinkGuide.
        /// </summary>
        private string _linkZeniGuide;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public string LinkZeniGuide {
            get { return this._linkZeniGuide; }
            set { this._linkZeniGuide = value; }
        }
		#endregion

		#region VIP

        private string _getListVipResult;
        
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public string GetListVipResult
		{
            get { return this._getListVipResult; }
            set { this._getListVipResult = value; }
        }
        
        /// <summary>
        /// "Url" at the end is part of the path here: .../GetExchangeVpUrl.
        /// </summary>
        private string _getExchangeVpUrl;
        
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public string GetExchangeVpUrl
		{
            get { return this._getExchangeVpUrl; }
            set { this._getExchangeVpUrl = value; }
        }
        
		#endregion

		#region SLOT FIRE

		/// <summary>
		/// GetListJackpot and GetJackpotHistoryUrl are assigned separately; the second keeps its
		/// "Url" suffix in the path.
		/// </summary>
		private string _getListJackpot;
		
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public string GetListJackpot
		{
			get { return this._getListJackpot; }
			set { this._getListJackpot = value; }
		}

		private string _getJackpotHistoryUrl;
		
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public string GetJackpotHistoryUrl
		{
			get { return this._getJackpotHistoryUrl; }
			set { this._getJackpotHistoryUrl = value; }
		}
		
		private string _slotGetFreeTicket;
		
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public string SlotGetFreeTicket
		{
			get { return this._slotGetFreeTicket; }
			set { this._slotGetFreeTicket = value; }
		}
		
		#endregion
		#region VQZ
		/// <summary>
		/// The field keeps underscores that the property lacks; only the property name
		/// VQZGetHistoryJackPot becomes the path segment.
		/// </summary>
		private string _VQZ_GetHistoryJackPot;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public string VQZGetHistoryJackPot
		{
			get { return this._VQZ_GetHistoryJackPot; }
			set { this._VQZ_GetHistoryJackPot = value; }
		}		
		private string _VQZ_GetHistorySpin;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public string VQZGetHistorySpin
		{
			get { return this._VQZ_GetHistorySpin; }
			set { this._VQZ_GetHistorySpin = value; }
		}
		private string _VQZ_GetJackPotAll;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public string VQZGetJackPotAll
		{
			get { return this._VQZ_GetJackPotAll; }
			set { this._VQZ_GetJackPotAll = value; }
		}
		private string _VQZ_GetEvent;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public string VQZGetEvent
		{
			get { return this._VQZ_GetEvent; }
			set { this._VQZ_GetEvent = value; }
		}

		#endregion		
		#region Cowboy
		/// <summary>
		/// The Cowboy entries follow the same rule: the property name without the field's
		/// underscores, e.g. .../CowboyGetHistoryJackPot.
		/// </summary>
		private string _Cowboy_GetHistoryJackPot;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public string CowboyGetHistoryJackPot
		{
			get { return this._Cowboy_GetHistoryJackPot; }
			set { this._Cowboy_GetHistoryJackPot = value; }
		}		
		private string _Cowboy_GetHistoryAccumulate;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public string CowboyGetHistoryAccumulate
		{
			get { return this._Cowboy_GetHistoryAccumulate; }
			set { this._Cowboy_GetHistoryAccumulate = value; }
		}
		private string _Cowboy_GetHistoryOther;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public string CowboyGetHistoryOther
		{
			get { return this._Cowboy_GetHistoryOther; }
			set { this._Cowboy_GetHistoryOther = value; }
		}
		private string _Cowboy_GetHistorySpin;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public string CowboyGetHistorySpin
		{
			get { return this._Cowboy_GetHistorySpin; }
			set { this._Cowboy_GetHistorySpin = value; }
		}
		private string _Cowboy_GetJackPot;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public string CowboyGetJackPot
		{
			get { return this._Cowboy_GetJackPot; }
			set { this._Cowboy_GetJackPot = value; }
		}

		#endregion		
		#region Farm
		private string _Farm_GetHistoryJackPot;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public string FarmGetHistoryJackPot
		{
			get { return this._Farm_GetHistoryJackPot; }
			set { this._Farm_GetHistoryJackPot = value; }
		}		
		private string _Farm_GetHistoryFreeSpin;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public string FarmGetHistoryFreeSpin
		{
			get { return this._Farm_GetHistoryFreeSpin; }
			set { this._Farm_GetHistoryFreeSpin = value; }
		}		
		private string _Farm_GetHistorySpin;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public string FarmGetHistorySpin
		{
			get { return this._Farm_GetHistorySpin; }
			set { this._Farm_GetHistorySpin = value; }
		}		
		private string _Farm_GetJackPotAll;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public string FarmGetJackPotAll
		{
			get { return this._Farm_GetJackPotAll; }
			set { this._Farm_GetJackPotAll = value; }
		}		
		/// <summary>
		/// Becomes .../FarmGetEvent, a separate segment from VQZGetEvent even though both end in
		/// GetEvent.
		/// </summary>
		private string _Farm_GetEvent;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public string FarmGetEvent
		{
			get { return this._Farm_GetEvent; }
			set { this._Farm_GetEvent = value; }
		}
		#endregion

		#region Tài xỉu
		
		private string _tcUrl;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public string TcUrl
		{
			get { return this._tcUrl; }
			set { this._tcUrl = value; }
		}		
		private string _tcGetLeaderBoard;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public string TcGetLeaderBoard
		{
			get { return this._tcGetLeaderBoard; }
			set { this._tcGetLeaderBoard = value; }
		}		
		private string _tcGetAccountHistory;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public string TcGetAccountHistory
		{
			get { return this._tcGetAccountHistory; }
			set { this._tcGetAccountHistory = value; }
		}		
		private string _tcGetBetDetail;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public string TcGetBetDetail
		{
			get { return this._tcGetBetDetail; }
			set { this._tcGetBetDetail = value; }
		}		
		/// <summary>
		/// Resolves to .../TcGetJackpotWinSessions with the default port.
		/// </summary>
		private string _tcGetJackpotWinSessions;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public string TcGetJackpotWinSessions
		{
			get { return this._tcGetJackpotWinSessions; }
			set { this._tcGetJackpotWinSessions = value; }
		}

		#endregion

		#region Xoc dia

		/// <summary>
		/// The property TxUrl, not the field _TXUrl, supplies the path, so the segment is "TxUrl"
		/// with that casing.
		/// </summary>
		private string _TXUrl;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public string TxUrl
		{
			get { return this._TXUrl; }
			set { this._TXUrl = value; }
		}		
		private string _TXGetBetDetails;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public string TxGetBetDetails
		{
			get { return this._TXGetBetDetails; }
			set { this._TXGetBetDetails = value; }
		}		
		private string _TXGetAccountHistory;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public string TxGetAccountHistory
		{
			get { return this._TXGetAccountHistory; }
			set { this._TXGetAccountHistory = value; }
		}		
		private string _TXGetTopWinners;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public string TxGetTopWinners
		{
			get { return this._TXGetTopWinners; }
			set { this._TXGetTopWinners = value; }
		}		
		private string _TXGetStatitics;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public string TxGetStatitics
		{
			get { return this._TXGetStatitics; }
			set { this._TXGetStatitics = value; }
		}
		private string _TXGetTopEvent;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public string TxGetTopEvent
		{
			get { return this._TXGetTopEvent; }
			set { this._TXGetTopEvent = value; }
		}

		#endregion

		#region Lucky whell
		
		/// <summary>
		/// The field is _LW_GetTurn but the address uses the property name: .../LwGetTurn.
		/// </summary>
		private string _LW_GetTurn;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public string LwGetTurn
		{
			get { return this._LW_GetTurn; }
			set { this._LW_GetTurn = value; }
		}		
		private string _LW_Spin;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public string LwSpin
		{
			get { return this._LW_Spin; }
			set { this._LW_Spin = value; }
		}		
		private string _LW_GetHistory;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public string LwGetHistory
		{
			get { return this._LW_GetHistory; }
			set { this._LW_GetHistory = value; }
		}		
		private string _LW_GetTop;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public string LwGetTop
		{
			get { return this._LW_GetTop; }
			set { this._LW_GetTop = value; }
		}

		#endregion

		#region TLN

		/// <summary>
		/// "Url" in the middle of the name has no effect, because EndsWith checks only the end;
		/// this keeps the full root: .../TLNUrlConfig.
		/// </summary>
		private string _TLNUrlConfig;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public string TLNUrlConfig
		{
			get { return this._TLNUrlConfig; }
			set { this._TLNUrlConfig = value; }
		}		
		
		#endregion
		#region SIGNAL R
		
		private string _MiniGameHubUrl; 
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public string MiniGameHubUrl
		{
			get { return this._MiniGameHubUrl; }
			set { this._MiniGameHubUrl = value; }
		}		

		private string _CowboyHubUrl; 
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public string CowboyHubUrl
		{
			get { return this._CowboyHubUrl; }
			set { this._CowboyHubUrl = value; }
		}		private string _VQZHubUrl; 
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public string VQZHubUrl
		{
			get { return this._VQZHubUrl; }
			set { this._VQZHubUrl = value; }
		}		
		
		/// <summary>
		/// The FarmHubUrl property resolves to localhost:5080/FarmHubUrl, again without a scheme.
		/// </summary>
		private string _FarmHubUrl; 
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public string FarmHubUrl
		{
			get { return this._FarmHubUrl; }
			set { this._FarmHubUrl = value; }
		}		
		
		/// <summary>
		/// The match on "HubUrl" is case-sensitive, and CHatHubUrl ends with exactly that text, so
		/// it too loses the scheme: localhost:5080/CHatHubUrl.
		/// </summary>
		private string _CHatHubUrl; 
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public string CHatHubUrl
		{
			get { return this._CHatHubUrl; }
			set { this._CHatHubUrl = value; }
		}		
		
		#endregion
		#region IAP
		
		private string _iapUrl; 
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public string IapUrl
		{
			get { return this._iapUrl; }
			set { this._iapUrl = value; }
		}		
		
		private string _iapValidateUrl; 
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public string IapValidateUrl
		{
			get { return this._iapValidateUrl; }
			set { this._iapValidateUrl = value; }
		}		
		
		#endregion

		#region Email
		
		/// <summary>
		/// The DomainInbox property gets root plus its name; the mail getters below are its
		/// siblings, not paths beneath it.
		/// </summary>
		private string _domainInbox; 
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public string DomainInbox
		{
			get { return this._domainInbox; }
			set { this._domainInbox = value; }
		}		
		
		private string _getCountInbox; 
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public string GetCountInbox
		{
			get { return this._getCountInbox; }
			set { this._getCountInbox = value; }
		}		
		
		private string _getInboxInfo; 
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public string GetInboxInfo
		{
			get { return this._getInboxInfo; }
			set { this._getInboxInfo = value; }
		}
		
		private string _getOutInfo; 
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public string GetOutInfo
		{
			get { return this._getOutInfo; }
			set { this._getOutInfo = value; }
		}
		/// <summary>
		/// The field is _SendEmail, but the path segment comes from the property: .../SendEmail.
		/// </summary>
		private string _SendEmail; 
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public string SendEmail
		{
			get { return this._SendEmail; }
			set { this._SendEmail = value; }
		}
		
		private string _DeleteInboxMail; 
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public string DeleteInboxMail
		{
			get { return this._DeleteInboxMail; }
			set { this._DeleteInboxMail = value; }
		}
		/// <summary>
		/// DeleteInboxMail and DeleteOutboxMail are two separate addresses differing in one word.
		/// </summary>
		private string _DeleteOutboxMail; 
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public string DeleteOutboxMail
		{
			get { return this._DeleteOutboxMail; }
			set { this._DeleteOutboxMail = value; }
		}
		
		private string _UpdateInboxStatus; 
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public string UpdateInboxStatus
		{
			get { return this._UpdateInboxStatus; }
			set { this._UpdateInboxStatus = value; }
		}		
		

		#endregion

        /// <summary>
        /// Field initializers, including the one for AssetBundleUrl, run before this body, so
        /// PointAt's assignments overwrite them.
        /// </summary>
        public DomainConfig(EConfigType ConfigType)
        {
            // There is no default branch: if ConfigType matches neither case, no setter runs and
            // every property stays null.
            switch (ConfigType)
            {
                // Alpha routes through SetToAlpha, which ends up at the same root as Real.
                case EConfigType.Alpha:
                    SetToAlpha();
                    break;
                // Real routes through SetToPublic; for either case the addresses depend only on
                // GAME_SERVER_PORT.
                case EConfigType.Real:
                    SetToPublic();
                    break;
            }
        }

        /// <summary>
        /// The one setting behind every address: the port of the game backend on this machine,
        /// from GAME_SERVER_PORT, 5080 when unset.
        /// </summary>
        public static string ServerRoot
        {
            // Read fresh on every access, so changing the variable after construction does not
            // alter addresses already set until SetToAlpha or SetToPublic runs again. The value is
            // not checked: whatever text the variable holds is placed between the colon and the
            // slash.
            get { return "http://localhost:" + (System.Environment.GetEnvironmentVariable("GAME_SERVER_PORT") ?? "5080") + "/"; }
        }

        /// <summary>
        /// Replaces every address, including any a caller set by hand after construction.
        /// </summary>
        public void SetToAlpha()
        {
            PointAt(ServerRoot);
        }

        /// <summary>
        /// Identical to SetToAlpha; both pass the same ServerRoot, so the two config types produce
        /// the same addresses.
        /// </summary>
        public void SetToPublic()
        {
            PointAt(ServerRoot);
        }

        /// <summary>
        /// Each address is the root followed by the property's name, and bundles are under assets/.
        /// The hub addresses leave out the scheme, which BHub puts in front.
        /// </summary>
        private void PointAt(string root)
        {
            AssetBundleUrl = root + "assets/";
            // GetProperties returns public instance and static properties, so ServerRoot is listed
            // too; the check below filters it out.
            foreach (System.Reflection.PropertyInfo property in GetType().GetProperties())
            {
                // ServerRoot has only a getter, so CanWrite is false and it is never assigned;
                // every other public string property here has a setter and is filled.
                if (property.PropertyType == typeof(string) && property.CanWrite)
                {
                    string prefix = property.Name.EndsWith("HubUrl") ? root.Substring(root.IndexOf("//") + 2) : root;
                    // Each assignment goes through the property's setter into its backing field,
                    // and no assignment reads another, so the order GetProperties returns them in
                    // does not matter.
                    property.SetValue(this, prefix + property.Name);
                }
            }
        }
    }
}
