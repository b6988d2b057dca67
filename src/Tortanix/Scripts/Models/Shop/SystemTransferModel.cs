/*
 * Identifies a transfer system by a long ID and a name through systemIDField and systemNameField,
 * which read and write their fields unchanged.
 */
namespace Tortanix.Scripts.Models.Shop
{
    public class SystemTransferModel
    {
        #region Fields

        private long _systemId;
        private string _systemName;

        #endregion

        #region Properties

        public long systemIDField
        {
            get { return _systemId; }
            set { _systemId = value; }
        }

        public string systemNameField
        {
            get { return _systemName; }
            set { _systemName = value; }
        }

        #endregion
    }
}
