namespace ObroTor
{
	/// <summary>
	/// Opcodes the server sends. Their numbers do not line up with REQUEST_CODE, for example a
	/// shooting request is 4 but the shooting reply is 8.
	/// </summary>
	public enum RESPONSE_CODE
	{
		//-----tag cua message
		CTP_TAG											= 200,
		/// <summary>
		/// The key 100 matches REQUEST_CODE.REQUEST_CODE and the key 200 matches REQUEST_TAG.
		/// </summary>
		CTP_OPERATION_CODE								=100,

		//ping
		MST_SERVER_PING									=121      ,

		//login			
		MST_SERVER_LOGIN								=1        ,
						
		//join room		
		MST_SERVER_JOINROOM								=2        ,
						
		//leave room	
		MST_SERVER_LEAVEROOM							=3        ,
						
		//command		
		MST_SERVER_COMMANDING							=4        ,
						
		//orther player join board
		MST_SERVER_OTHERPLAYER_JOINBOARD				=5        ,
						
		//orther player leave game
		MST_SERVER_OTHERPLAYER_EXIT						=6        ,
						
		//create fish	
		MST_SERVER_CREATE_FISH							=7        ,
						
		//shooting info	
		MST_SERVER_SHOOTING_INFO						=8        ,
						
		//fish head shoot
		MST_SERVER_FISH_HEAD_SHOOT						=9        ,
						
		//update account	
		MST_SERVER_UPDATE_ACCOUNT_PROPERTIES			=10       ,
						
		//change gun		
		MST_SERVER_CHANGE_TYPE_GUN						=11       ,
						
		//update			
		MST_SERVER_UPDATE_INFO							=12       ,
						
		//clear fish	
		MST_SERVER_CLEAR_FISH							=13       ,
						
		//kick 				
		MST_SERVER_KICK_PLAYER							=14       ,
						
		//notification 	
		MST_SERVER_NOTIFICATION_MESSAGE					=15       ,
						
		//confirm	
		MST_SERVER_CONFIRM_MESSAGE						=16       ,
						
		//find fish
		MST_SERVER_NOT_FIND_FISH						=17       ,

		//take jackpot
		MST_SERVER_TAKE_JACKPOT							=18		  ,

		//join normal game
		MST_SERVER_JOIN_NORMAL_GAME						=19		  ,

		//response exchange rik to gem
		MST_SERVER_RESPONSE_EXCHANGE_RIK_TO_GEM			=20		  ,
		
		//response exchange gem to rik
		MST_SERVER_RESPONSE_EXCHANGE_GEM_TO_RIK			=21		  ,

		//not enough money to shooting
		MST_SERVER_NOT_ENOUGHT_MONEY_TO_SHOOTING		=22		  ,

		//chat in Room
		MST_SERVER_CHAT_IN_ROOM							=23		  ,

		//clear jackpot
		MST_SERVER_CLEAR_JACKPOT						=24,

		//invite join room request
		MST_SERVER_INVITE_JOIN_ROOM_REQUEST				=25,

		//create jackpot fish
		MST_SERVER_CREATE_JACKPOT_FISH					=26,

		//gift item 
		MST_SERVER_GIFT_ITEM							=28,

		//choose target item
		MST_SERVER_CHOOSE_TARGET_ITEM					=29,

		//end turn target item target
		MST_SERVER_END_TURN_TARGET_ITEM					=30,

		//ShootingElectricFish
		MST_SERVER_ELECTRIC_FISH_HEAD_SHOOT				=31,

		//ShootingDoubleFish
		MST_SERVER_CREATE_DOUBLE_FISH					=32,
		/// <summary>
		/// The numbering skips 27, which is between CREATE_JACKPOT_FISH (26) and GIFT_ITEM (28).
		/// </summary>
		MST_SERVER_CLEAR_DOUBLE_FISH					=33,
		MST_SERVER_DOUBLE_FISH_HEAD_SHOOT				=34,

		//DoubleMoney
		MST_SERVER_RESPONSE_DOUBLE_MONEY				=35,
		/// <summary>
		/// Values 35 to 37 relate to the double money requests 22 and 23.
		/// </summary>
		MST_SERVER_RESPONSE_REWARD_DOUBLE_MONEY			=36,
		MST_SERVER_CAN_GAMBLING_DOUBLE_MONEY			=37,			
	}
}
