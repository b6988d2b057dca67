namespace ObroTor
{
    /// <summary>
    /// One jackpot win of the rank list; type is the row's index in the list.
    /// </summary>
    public class TopJackpotData
    {
        public int type;
        public string name;
        public long money;
        public string time;
        public int rank;

        public TopJackpotData(int type, string name, long money, string time, int rank)
        {
            this.type = type;
            this.name = name;
            this.money = money;
            this.time = time;
            this.rank = rank;
        }
    }
}
