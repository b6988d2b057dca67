namespace ObroTor
{
	/// <summary>
	/// Result codes returned by the server API. 0 means success and every failure code is negative.
	/// </summary>
	public enum MESSAGE_SERVER_API_CODE
	{
		/// <summary>
		/// Code must stay 0. Anything other than SUCCESS should be treated as a failure.
		/// </summary>
		SUCCESS 										= 0,
		AUTHENICAL										= -10001, //loi username, password, token invalid khi login. hoac token invalid
		INVALIDDATA 									= -10008, //loi gui invalid amount
		SYSTEMERROR 									= -99,  //loi he thong
		ERRORCAPTCHA									= -603, // loi check image captcha
		USERBLOCK										= -48,  //username banned
		FEATURELOCK										= -999, //tinh nang bi khoa
		//error login
		GOLD_ACCOUNT_NOT_EXIST							= -215, //username not exist in Gold platform
		NOT_ENOUGH_GOLD									= -232, //not enough Gold transfer
		
		// error profile
		RIK_ACCOUNT_NOT_EXIST							= -50, //username not exist in Rik platform
		NOT_ENOUGH_RIK									= -51, //not enough Rik transfer

		/// <summary>
		/// The comments beside these values give their meaning. The numbers must match the server
		/// exactly.
		/// </summary>
		GAME_ROOM_NOT_EXIST								= -233, //room not exist
		HAVE_PEOPLE_PLAY_CANT_PAY						= -12130, //dang choi game
		TRANSACTION_TOO_QUICKLY							= -19921, // qua nhanh
		PURCHASE_GOLD_MINIMUM							= -19922, // mua Grold it
		PURCHASE_RIK_MINIMUM							= -19923, //mua Rik it
		PURCHASE_MOVE_TO_INGAME							= -19924, //can keo ca de mua
		INCORRECT_AUTHEN_CODE							= -19925, //ma xac thuc sai
	}

	/// <summary>
	/// Game logic results start at 1, so 0 is not a valid logic code. Some values mean success (1,
	/// 2, 20) and the rest mean failure.
	/// </summary>
	public enum MESSAGE_SERVER_LOGIC_CODE
	{
		/// <summary>
		/// Success and failure codes are mixed together here. Check the specific value rather than
		/// the sign or the range.
		/// </summary>
		EXCHANGE_RIK_TO_GEM_SUCCESSED					= 1, //exchange success
		EXCHANGE_GEM_TO_RIK_SUCCESSED					= 2, //exchange success
		EXCHANGE_NOT_ENOUGHT_GEM_FAIL					= 3, //not enought gem
		EXCHANGE_NOT_ENOUGHT_RIK_FAIL					= 4, //not enought rik
		LOCK_FEATURE									= 5, //feature is locked
		BLOCK_NORMAL_GAME								= 6, //nomarl game is blocked
		NOT_ENOUGHT_MONEY_JOIN_GAME						= 7, //not enought money to join game
		CHECK_LOGIN_INFO								= 8, //check loin info
		LOGIN_INFO_FAIL									= 9, //login info is failed
		EXIST_OTHER_PLAYER_LOGIN						= 10, //username is login in other location
		TOO_FAST_TRANSACTION_FAIL						= 11, //fast transaction is failed
		NOT_ENOUGHT_MONEY_FAIL							= 12, //not enought money in Balance
		BLOCK_USER_FAIL									= 13, //user is blocked
		LESS_MIN_CHANGE_MONEY_RIK_FAIL					= 14, //less min change money rik/gold
		DONT_EXCHANGE_WHEN_PLAYING						= 15, //dont exchange when playing
		ROOM_HAD_CLOSE									= 16, //room is closed
		DONT_CREATE_BOT									= 17, //dont create bot
		BLOCK_BATTLE_GAME								= 18, //battle game is blocked
		CAN_NOT_JOIN_ROOM								= 19, //can not join room
		EXCHANGE_TRANSACTION_SUCCESSED					= 20, //exchange transaction is success
		NOT_ENOUGHT_ENEGY_FOR_FREE_TURN					= 21, //not enought energy for free turn
		/// <summary>
		/// Values 22 and 23 have no comment. Their meaning is fixed only by the server.
		/// </summary>
		EXIST_OTHER_PLAYER_IN_ACCOUNT					= 22,
		DB_EXCHANGE_TIME_OUT							= 23	
	}
}
