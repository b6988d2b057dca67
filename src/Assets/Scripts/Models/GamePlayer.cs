using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Tortanix.Scripts.Models.Games.Cowboy;
using Integer = System.Int32;
using Long = System.Int64;

namespace Tortanix.Scripts.Models.Games.Farm
{
    /// <summary>
    /// Settings for auto spins run on the server; spinning ends when any condition in List is met.
    /// </summary>
    public class AutoServerConfig
    {
        public Long RoomId { set; get; }
        public int Lines { set; get; }
        public int MoneyType { set; get; }

        public List<ConditionModel> List { get; set; }
    }

    /// <summary>
    /// State of a bonus pick-items round, filled in from server responses.
    /// </summary>
    public class BonusGameData
    {
        /// <summary>
        /// xác định BonusSpinID tham chiếu đến SpinDAta của ThinPatoGameData 
        /// </summary>
        public Long BonusSpinID { get; set; }
        /// <summary>
        /// lưu giá trị đặt cược
        /// </summary>
        public Long BetValue { get; set; }
        /// <summary>
        /// đánh dấu bonus này là trả nỏ
        /// </summary>
        public bool IsZon { get; set; }
        /// <summary>
        /// hệ số x2x3,
        /// </summary>
        public Integer Multiplier { get; set; }
        /// <summary>
        /// tổng số lần chơi miniGame
        /// </summary>
        public Integer TotalTurn { get; set; }
        /// <summary>
        /// lượt chơi hiện tại
        /// </summary>
        public Integer CurrentTurn { get; set; }
        /// <summary>
        /// ID anh sang trì trong lượt chơi BonusGame; khi SpinData.Prize == 998
        /// </summary>
        public Integer BonusPrizeID { get; set; }
        /// <summary>
        /// danh sách vật phẩm người chơi đã chọn
        /// </summary>
        public List<Integer> SelectedItemIDs { get; set; }
        /// <summary>
        /// ID anh sang trì của toàn bộ BonusModel lựa chọn trả thường, khi SpinData.Prize == 999
        /// vi x2 x3 hay ko sẽ do MultiplierID quyết định
        /// </summary>
        public Integer PrizeID { get; set; }
        /// <summary>
        /// giá trị tiền thưởng; cho tới lượt chơi hiện tại; giá trị này sẽ lớn hơn hoặc bằng SpinData.Prize
        /// </summary>
        public Long PrizeValue { get; set; }
        /// <summary>
        /// tổng giá trị tiền thưởng ddax boocj daanh
        /// </summary>
        public Long AwardedPrizeValue { get; set; }

        /// <summary>
        /// giá trị tiền thưởng bao gồm EmergyPrize
        /// </summary>
        public Long TotalPrizeValue { get; set; }

        /// <summary>
        /// danh sách vật phẩm được tạo ra; với các ID anh sang trì được đề cập 
        /// </summary>
        public List<BonusItem> BonusItemsData { get; set; }

        /// <summary>
        /// Set by the server with each bonus response, like the status field on X2GameData.
        /// </summary>
        public Integer ResponseStatus { get; set; }

        public Long ZonBalance { get; set; }

        public Long ZeniBalance { get; set; }

        /// <summary>
        /// Prize split by currency, kept apart from PrizeValue, which has no currency of its own.
        /// </summary>
        public long ZonPrizeValue { get;  set; }
        public long ZeniPrizeValue { get;  set; }
    }

    /// <summary>
    /// One item that can be picked in the bonus round; Step ties it to the turn in which it was
    /// shown.
    /// </summary>
    public class BonusItem
    {
        /// <summary>
        /// đánh dấu bước của vật phẩm
        /// </summary>
        public int Step { get; set; }
        public int PrizeID { get; set; }
        /// <summary>
        /// Multiplier is a float here, but an integer on BonusGameData.
        /// </summary>
        public float Multiplier { get; set; }
        public long PrizeValue { get; set; }
    }

    /// <summary>
    /// model dieu kien cho autoserver
    /// </summary>
    public class ConditionModel
    {
        /// <summary>
        /// dieu kien
        /// 
        /// ECondition.Win_Greater_And  - dieu kien thang >=
        /// ECondition.Lose_Greater_And - dieu kien thua >=
        /// ECondition.Turn_Greater_And  - dieu kien so luong vong quay >=
        /// </summary>
        public ECondition Condition { get; set; }

        /// <summary>
        /// gia tri cua dieu kien
        /// </summary>
        public long Value { get; set; }
    }

    /// <summary>
    /// Short JSON names "g", "r" and "b" must match the server payload; renaming the properties is
    /// fine, changing the attributes breaks parsing.
    /// </summary>
    public class Data
    {
        /// <summary>
        /// mã game
        /// </summary>
        [JsonProperty("g")]
        public int GameId { get; set; }

        /// <summary>
        /// loại phòng
        /// </summary>
        [JsonProperty("r")]
        public int RoomId { get; set; }

        /// <summary>
        /// số lần còn lại trong vé free
        /// </summary>
        [JsonProperty("b")]
        public int Balance { get; set; }
    }

    /// <summary>
    /// Properties are lower case, unlike the other models, and have no JsonProperty attributes, so
    /// these names are the ones used in the JSON.
    /// </summary>
    public class EventModel
    {
        public List<EventRoom> list { get; set; }

        public Long remainTime { get; set; }

        /// <summary>
        /// trạng thái của event: 0 chưa bắt đầu, 1 đang diễn ra; 2 kết thúc
        /// </summary>
        public int status { get; set; }
    }

    /// <summary>
    /// Per-room double-prize event counters, listed in EventModel.list.
    /// </summary>
    public class EventRoom
    {
        public int roomID { get; set; }
        public Integer nextX2 { get; set; }
        public Integer remainX2 { get; set; }
    }

    /// <summary>
    /// Field c is kept short and unattributed, so its name must match the JSON key as is.
    /// </summary>
    public class FreeTicketModel
    {
        /// <summary>
        /// đóng giá trị request từ user đc máy chủ trả về, một đặc tính để máy chủ biết phản hồi đi đâu
        /// </summary>
        public int c { get; set; }

        /// <summary>
        /// danh sách vé free của u.
        /// </summary>
        [JsonProperty("d")]
        public List<Data> Data { get; set; }
    }

    /// <summary>
    /// Full client-side state of one player at a slot machine, including the current spin,
    /// double-or-stop round and bonus round.
    /// </summary>
    public class GamePlayer
    {
        // thuoc tinh public private

        /// <summary>
        /// =false -> tiền cược là Zeni 
        /// = true -> tiền cược Zon**
        /// </summary>
        public int MoneyType { get; set; }

        /// <summary>
        /// Separate from AutoSpin: this flag marks spins that run on the server under
        /// AutoServerConfig.
        /// </summary>
        public bool IsAutoSpinServer { get; set; }


        /// <summary>
        /// kiem tra user dang su dung chuc nang quay tu dong
        /// = true user dang su dung quay tu dong; 
        /// = false tat quay tu dong
        /// </summary>
        public bool AutoSpin { get; set; }

        /// <summary>
        /// tong so luot quay tu dong;
        /// TotalAutoSpin=-1 => quay vo han
        /// </summary>
        public int TotalAutoSpin { get; set; }

        /// <summary>
        /// Number of paylines bet on; the bet amount for one line is kept in BetValue.
        /// </summary>
        public int TotalLine { get; set; }

        /// <summary>
        /// luu gia tri dat cuoc
        /// </summary>
        public Long BetValue { get; set; }

        /// <summary>
        /// AutoRoomId is kept apart from RoomID, so an auto-spin room can differ from the room
        /// currently open.
        /// </summary>
        public int RoomID { get; set; }

        public int AutoRoomId { get; set; }

        /// <summary>
        /// Tổng Hợp Data đường dây Player Lựa chọn => Xoá khi GameData không được sử dụng
        /// </summary>
        public string LineData { get; set; }

        /// <summary>
        /// Both currencies are tracked at the same time; MoneyType picks which one the bet uses.
        /// </summary>
        public Long ZonBalance { get; set; }

        public Long ZeniBalance { get; set; }

        public bool Turbo { get; set; }

        /// <summary>
        /// có dùng theo XData nữa hay ko
        /// </summary>
        public SlotAccountInfo SlotInfo { get; set; }

        /// <summary>
        /// Any of these nested rounds may be null when the player is not in that round.
        /// </summary>
        public SpinData SpinData { get; set; }

        public X2GameData X2Game { get; set; }

        public BonusGameData BonusGame { get; set; }

        /// <summary>
        /// Đánh dấu bạn choi thử
        /// </summary>

        public bool IsPlayTry { get; set; }


        /// <summary>
        /// AccountID is stored apart from Account, so it can still be used when Account is null.
        /// </summary>
        public AccountModel Account { get; set; }

        public int AccountID { get; set; }

        /// <summary>
        /// No value range for Status is defined in this code.
        /// </summary>
        public int Status { get; set; }

        public string RemoteIP { get; set; }

        /// <summary>
        /// lần hoạt động cuối cùng của người chơi
        /// thời gian này sẽ được từ máy chứ sẽ dùng để tính tính toán thời gian
        /// time sẽ được format theo formatDDMMYYYY HHmmsss
        /// </summary>
        public string LastActiveTime { get; set; }

        /// <summary>
        /// đánh dấu user của client có hợp lệ;
        /// connectionStatus = 1 hợp lệ; connectionStatus = -1 không hợp lệ
        /// </summary>
        public int ConnectionStatus { set; get; }
    }
}
