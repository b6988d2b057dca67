/*
 * Holds a lobby room's ids, money as a number and as display text, type and status fields. The
 * constructor fills the name id, ids, money and type; other fields keep their defaults, such as
 * isCanJoin true and multiBaseMoney 1.
 */
namespace ObroTor
{
    public class RoomProperties
    {
        public long roomId;
        public string string_roomId;
        public string string_money;
        public string string_gameTypeName;
        public float deathFishRatio;
        public long sessionID;
        public ROOM_TYPE typeRoom;
        public int numberPlayerInRoom;
        public bool isCanJoin = true;
        public int multiBaseMoney = 1;

        public RoomProperties(string nameId, long roomId, long money, string string_roomId, string string_money, ROOM_TYPE typeRoom)
        {
            this.setIdName(nameId);
            this.roomId = roomId;
            this.money = money;
            this.string_roomId = string_roomId;
            this.string_money = string_money;
            this.typeRoom = typeRoom;
        }

        public string nameId { get; private set; }
        void setIdName(string s) { nameId = s; }

        public long money { get; set; }
    }
}
