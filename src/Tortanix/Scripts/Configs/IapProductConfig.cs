/*
 * Describes one in-app purchase product, filled by Newtonsoft from GameConfig's decoded JSON list.
 */
namespace Tortanix.Scripts.Configs
{
    public class IapProductConfig
    {
        public string name;
        public string description;
        public string itemId;
        public float payValue;
        public long zonValue;
        public bool isEnable;
    }
}
