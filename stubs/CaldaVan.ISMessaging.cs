// Stand-in for the platform library CaldaVan.ISMessaging, written from this driver's calls.
namespace CaldaVan.ISMessaging
{
    public class LicenseInfoMessage
    {
        /// <summary>
        /// The class a driver is counted under.
        /// </summary>
        public enum DriverClasses
        {
            Video
        }
    }
}
