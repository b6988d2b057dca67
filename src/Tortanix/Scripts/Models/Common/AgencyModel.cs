/*
 * Data contract for one agency record, mapping serialized member names to properties. FullName is
 * computed and has no DataMember, so it is not serialized.
 */
using System.Runtime.Serialization;
using UnityEngine;

namespace Tortanix.Scripts.Models.Common
{
    [DataContract]
    public class AgencyModel
    {

        public AgencyModel()
        {
        }

        [DataMember(Name = "Special")]
        public bool Special { get; set; }

        /// <summary>
        /// DataMember names must match the serialized keys; Agency_ID and Nickname differ from
        /// their property names.
        /// </summary>
        [DataMember(Name = "Agency_ID")]
        public string AgencyID { get; set; }

        [DataMember(Name = "FirstName")]
        public string FirstName { get; set; }

        [DataMember(Name = "LastName")]
        public string LastName { get; set; }

        [DataMember(Name = "Nickname")]
        public string NickName { get; set; }

        [DataMember(Name = "BirthDayOfMonth")]
        public int BirthDayOfMonth { get; set; }

        [DataMember(Name = "BirthMonthOfYear")]
        public int BirthMonthOfYear { get; set; }

        [DataMember(Name = "BirthYear")]
        public int BirthYear { get; set; }

        [DataMember(Name = "Mobile")]
        public string Mobile { get; set; }

        [DataMember(Name = "LineID")]
        public string LineID { get; set; }

        [DataMember(Name = "Place")]
        public string Place { get; set; }

        [DataMember(Name = "Facebook")]
        public string FaceBook { get; set; }

        [DataMember(Name = "Location")]
        public string Location { get; set; }

        [DataMember(Name = "Image")]
        public string Image { get; set; }

        /// <summary>
        /// Joins first and last name with one space; a null part is formatted as empty, so a
        /// missing LastName leaves a trailing space, as in "Ann ".
        /// </summary>
        public string FullName
        {
            get
            {
                return string.Format("{0} {1}", FirstName, LastName);
            }
        }
    }
}
