/*
 * Holds one actor's state: money, peer id, seat, gun, level and experience, mostly in public
 * fields that other code writes directly. The constructor sets only the values it takes, and the
 * others keep their defaults.
 */
namespace ObroTor
{
    public class ActorProperties
    {
        public long money;
        public long peerId;
        public bool   isBoot;
        public int    sittingId;
        public int    currentGunID;
        public int    currentLevel;
        public int    currentExp;
        public int    targetExp;
        public long   currentSessionId;
        public long   lastestRewardMoney;
        public string nickName;
        public string clientIP;
        public int    sourceID;
        public int    merchantID;
        public int    vipPoint;
        public int    avatarID;
        public bool   isViewer;
        /// <summary>
        /// Starts at CONFIG.GUN_ID_1 instead of zero, so a previous gun always has a value.
        /// </summary>
        public int    prevGunID     = CONFIG.GUN_ID_1;
        public bool   isTurnTarget;
        public float  currentFreeExp;

        public  string actorName { get; set; }

        public ActorProperties(string nickName, long money, long peerId, bool isBoot, int sittingId, int currentGunID, int currentLevel)
        {
            this.nickName = nickName;
            // Clamps negative starting money, so -50 is stored as 0. Later writes to the public
            // field are not checked.
            if (money < 0) money = 0;
            this.money        = money;
            this.peerId       = peerId;
            this.isBoot       = isBoot;
            this.sittingId    = sittingId;
            this.currentGunID = currentGunID;
            this.currentLevel = currentLevel;
        }
    }
}
