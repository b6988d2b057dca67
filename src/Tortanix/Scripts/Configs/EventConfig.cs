/*
 * Holds event switches and event text, with GetDefault creating a fresh instance that fills the
 * rule, schedule, leaderboard and guide strings through StringDecryptor.Decrypt.
 */
using System.Collections.Generic;

namespace Tortanix.Scripts.Configs
{
    public class EventConfig
    {
        /// <summary>
        /// The four event flags are never set in GetDefault, so they stay false in the default
        /// config.
        /// </summary>
        public bool EventTaiXiu;
        public bool EventThreeCard;
        public bool EventCowboy;
        public bool EventVqz;
        
        public string VqzEventRule { get; set; }
        
        public List<int> VqzEventDate { get; set; }

        public string VqzEventTime { get; set; }

        public string DefaultGuide { get; set; }

        public string TxEventDate { get; set; }

        public List<string> TxTopLoseDay { get; set; }

        public List<string> TxTopWinDay { get; set; }

        public List<string> TxTopLoseMonth { get; set; }

        public List<string> TxTopWinMonth { get; set; }
        
        public static EventConfig GetDefault()
        {
            EventConfig config = new EventConfig();

            config.VqzEventRule = StringDecryptor.Decrypt(611301829);
            config.VqzEventDate = new List<int> { 2, 4, 6 };
            config.VqzEventTime = StringDecryptor.Decrypt(611296610);
            config.TxEventDate = StringDecryptor.Decrypt(611296598);
            // TxTopLoseDay and TxTopWinDay use the same five keys in the same order, so they start
            // with equal contents but are separate lists; changing one leaves the other unchanged.
            config.TxTopLoseDay = new List<string> { StringDecryptor.Decrypt(611296819), StringDecryptor.Decrypt(611296803), StringDecryptor.Decrypt(611296787), StringDecryptor.Decrypt(611296769), StringDecryptor.Decrypt(611296887) };
            config.TxTopWinDay = new List<string> { StringDecryptor.Decrypt(611296819), StringDecryptor.Decrypt(611296803), StringDecryptor.Decrypt(611296787), StringDecryptor.Decrypt(611296769), StringDecryptor.Decrypt(611296887) };
            // The monthly lists each hold one entry, from different keys.
            config.TxTopLoseMonth = new List<string> { StringDecryptor.Decrypt(611296869) };
            config.TxTopWinMonth = new List<string> { StringDecryptor.Decrypt(611296847) };
            
            config.DefaultGuide = StringDecryptor.Decrypt(611296954);

            return config;
        }
    }
}
