/*
 * Holds one drop-down option's display name, value and optional extra value.
 */
namespace Tortanix.Scripts.Configs
{
    public struct DropListElementModel
    {
        public string name;
        public string value;
        public string extraValue;
        /// <summary>
        /// default(DropListElementModel) skips this constructor, leaving fields null.
        /// </summary>
        public DropListElementModel(string name = "", string value = "", string extraValue = "")
        {
            this.name = name;
            this.value = value;
            this.extraValue = extraValue;
        }
    }
}
