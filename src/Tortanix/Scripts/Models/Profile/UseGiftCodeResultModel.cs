/*
 * Carries gift values for Zeni, Zon, game, room and free spins as ints, plus a long ResponseStatus
 * and the text in TextRessponse.
 */
namespace Tortanix.Scripts.Models.Profile
{
    public class UseGiftCodeResultModel
    {
        public int GiftZeni { get; set; }

        public int GiftZon { get; set; }

        public int GiftGameID { get; set; }

        public int GiftRoomID { get; set; }

        public int GiftSpinFree { get; set; }

        public long ResponseStatus { get; set; }

        public string TextRessponse { get; set; }
    }
}
