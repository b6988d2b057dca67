namespace ObroTor
{
    /// <summary>
    /// One top winner: the rank comes from the list's order, the rest from the server.
    /// </summary>
    public class TopWinData
    {
        public int rank;
        public string NickName { get; set; }
        public long PrizeValue { get; set; }

        public TopWinData()
        {
        }

        public TopWinData(int rank, string nickName, long prizeValue)
        {
            this.rank = rank;
            NickName = nickName;
            PrizeValue = prizeValue;
        }
    }
}
