/*
 * Mutable data holder for a user's service update: a username, an integer status, a list of
 * ServiceModel entries, a minimum amount and a registration flag. Each property reads or writes
 * its backing field with no checks, so the defaults are null, 0 and false until assigned.
 */
using System.Collections.Generic;

namespace Tortanix.Scripts.Models.Security
{
    public class UpdateServiceModel
    {
        #region Fields

        private string _username;

        private int _status;

        /// <summary>
        /// Stays null until assigned. The getter hands out this same list instance, so calling
        /// Services.Add changes this model.
        /// </summary>
        private List<ServiceModel> _services;

        private long _minAmount;

        private bool _registerStatus;

        #endregion

        #region Properties

        public string Username
        {
            get { return _username; }
            set { _username = value; }
        }

        public int Status
        {
            get { return _status; }
            set { _status = value; }
        }

        public List<ServiceModel> Services
        {
            get { return _services; }
            set { _services = value; }
        }

        public long minAmount
        {
            get { return _minAmount; }
            set { _minAmount = value; }
        }

        public bool RegisterStatus
        {
            get { return _registerStatus; }
            set { _registerStatus = value; }
        }

        #endregion
        
    }
}
