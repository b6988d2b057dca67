/*
 * Describes a service with an ID, a MinAmount and a string CreatedDate. ServiceName is typed as
 * object, so it is not limited to strings.
 */
namespace Tortanix.Scripts.Models.Security
{
    public class ServiceModel
    {
        public int ServiceID { get; set; }

        public object ServiceName { get; set; }

        public long MinAmount { get; set; }

        public string CreatedDate { get; set; }
    }
}
