using System;
using Integer = System.Int32;
using Long = System.Int64;

namespace Tortanix.Scripts.Models.Games.Cowboy
{
    /// <summary>
    /// State of a double-or-stop round; each step either stops and keeps PrizeValue or doubles
    /// again, as described on IsStop.
    /// </summary>
    public class X2GameData
    {
        public Long X2TurnID { get; set; }

        /// <summary>
        /// đánh dấu bước hiện tại 
        /// </summary>
        public Integer CurrentStep { get; set; }

        /// <summary>
        /// giá trị cược lượt gốc
        /// </summary>
        public Long StartBetValue { get; set; }

        /// <summary>
        /// giá trị tiền thưởng; cho tới lượt đang x2
        /// </summary>
        public Long PrizeValue { get; set; }

        /// <summary>
        /// xác định người chơi có dừng x2 hay không, nếu dừng lại trả prizeValue
        /// </summary>
        public bool IsStop { get; set; }

        /// <summary>
        /// Balances in both currencies are sent with each step so the client can refresh them
        /// without a separate request.
        /// </summary>
        public Long ZonBalance { get; set; }

        public Long ZeniBalance { get; set; }

        public Integer ResponseStatus { get; set; }
    }
}
