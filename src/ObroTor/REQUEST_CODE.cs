namespace ObroTor
{
	/// <summary>
	/// Opcodes the client sends. REQUEST_TAG and REQUEST_CODE are message keys, not opcodes.
	/// </summary>
	public enum REQUEST_CODE
	{
		//-----tag cua message
		REQUEST_TAG                     = 200       ,
		/// <summary>
		/// The value 100 is a parameter key, separate from the opcode numbers that run from 1 to 23
		/// plus 121.
		/// </summary>
		REQUEST_CODE                    =100        ,

		//ping
		MST_CLIENT_PING					=121		, //request ping
										
		//login 						
		MST_CLIENT_LOGIN				=1			, //request login to game

		//join room						
		MST_CLIENT_JOIN_ROOM			=2			, //request join game
										
		//leave room					
		MST_CLIENT_LEAVE_ROOM			=3			, //request exit game
										
		//command player					
		MST_CLIENT_SHOOTING_INFO		=4			, //shooting info
										
		//sync entity					
		MST_CLIENT_CREATE_FISH			=5			, //request server create fish
		/// <summary>
		/// Values are fixed by the server protocol, so they must not be renumbered.
		/// </summary>
		MST_CLIENT_FISH_HEAD_SHOOT		=6			, //fish head shoot
										
		//change type gun				
		MST_CLIENT_CHANGE_TYPE_GUN		=7			, //request change type gun

		//reconnect						
		MST_CLIENT_RECONNECT			=8			, //request connect
										
		//update info					
		MST_CLIENT_UPDATE_INFO			=9			, //request update info

		//quit game						
		MST_CLIENT_QUIT_GAME			=10			, //player quit game
										
		//shooting jackpot				
		MST_CLIENT_SHOOTING_JACKPOT		=11			, //player's shooting in jackpot
		
		//join normal game				
		MST_CLIENT_JOIN_NORMAL_GAME		=12			, //player request join normal game

		//exchange rik
		MST_CLIENT_EXCHANGE_RIK_TO_GEM	=13			, //request exchange rik to gem
		
		//exchange gem
		MST_CLIENT_EXCHANGE_GEM_TO_RIK	=14			, //request exchange gem to rik

		//public chat in room
		MST_CLIENT_CHAT_IN_ROOM			=15			, //chat in room

		//fast join room 	
		MST_CLIENT_FAST_JOIN_ROOM		=16			, //fast join room

		//viewer join board
		MST_CLIENT_VIEWER_JOINBOARD_REQUEST	        =17,//request join room watch

		//update info for minigmae
		MST_CLIENT_UPDATE_INFO_FOR_MINIGAME			=18,//request update for minigmae

		//ShootingElectricFish
		MST_CLIENT_SHOOTING_ELECTRIC_FISH				  =19,//ShootingElectricFish

		/// <summary>
		/// This is the only entry without a heading comment. Its value continues the sequence after
		/// 19.
		/// </summary>
		MST_CLIENT_REQUEST_USE_TARGET_ITEM				  =20,//Target item

		//ShootingDoubleFish
		MST_CLIENT_SHOOTING_DOUBLE_FISH				      =21,//ShootingDoubleFish

		//DoubleMoney
		MST_CLIENT_REQUEST_DOUBLE_MONEY_POPUP             =22,//request Double Money popup
		/// <summary>
		/// Value 22 asks for the popup and value 23 asks for the action itself.
		/// </summary>
		MST_CLIENT_REQUEST_DOUBLE_MONEY                   =23,//Request Double Money
	}
}
