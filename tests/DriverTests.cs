/*
 * Tests the driver, interface and camera types one by one on the in-memory tree, checking the
 * results that the example program only prints. Each test builds its own objects, so no state
 * carries from one test to the next. Interface and quick-setup types are found by name in the
 * driver's assembly, the same way the platform looks them up.
 */
using System.Diagnostics;
using System.Reflection;
using CaldaVan.AxisMediaControl.Data;
using CaldaVan.ISTree;
using Xunit;

namespace CaldaVan.AxisMediaControl.Tests
{
    public class DriverTests
    {
        /// <summary>
        /// The assembly that holds the driver, used both to resolve type names and to read the
        /// version attributes set from ThisAssembly.
        /// </summary>
        private static readonly Assembly Driver = typeof(ISAxisMediaControlDriver).Assembly;

        #region Driver
        [Fact]
        public void NamesTheDriverReturnsResolveToItsTypes()
        {
            ISAxisMediaControlDriver driver = new ISAxisMediaControlDriver();
            // GetType with throwOnError true fails loudly if the name the driver gives does not
            // match a type, instead of returning null.
            ISRTU rtu = (ISRTU)System.Activator.CreateInstance(Driver.GetType(driver.GetRTUName(), true));

            Assert.IsType<ISAxisMediaControlRTU>(rtu);
            Assert.Equal(typeof(AxisMediaControlQuickConfig), Driver.GetType(rtu.GetQuickConfigName, true));
            // A camera made by the interface must carry the driver's camera implementation name as
            // its DriverClass, which is what ties the camera back to this driver.
            Assert.Equal(driver.GetCameraImplementationName(), ((ISGenProtoCamera)rtu.CreateChild()).DriverClass);
        }

        /// <summary>
        /// Assigning IsOnline has no effect: it reads true while the driver is enabled and false
        /// once IsEnabled is false, even right after being set to true.
        /// </summary>
        [Fact]
        public void IsOnlineFollowsIsEnabledAndIgnoresWhatIsSet()
        {
            ISAxisMediaControlDriver driver = new ISAxisMediaControlDriver();
            driver.IsOnline = false;
            Assert.True(driver.IsOnline);

            driver.IsEnabled = false;
            driver.IsOnline = true;
            Assert.False(driver.IsOnline);
        }

        /// <summary>
        /// With an empty Name the driver gives back exactly one error, on "Name", which matches the
        /// error the base ISObject.Validate builds.
        /// </summary>
        [Fact]
        public void ValidatePassesOnTheBaseErrorAndGivesNullWithoutOne()
        {
            ISAxisMediaControlDriver driver = new ISAxisMediaControlDriver();
            Assert.Null(driver.Validate());

            driver.Name = "";
            Assert.Equal("Name", Assert.Single(driver.Validate()).PropertyName);
        }

        /// <summary>
        /// The assembly version and the file version are expected to differ only in their last
        /// part.
        /// </summary>
        [Fact]
        public void AssemblyCarriesThisAssemblyVersions()
        {
            Assert.Equal("4.0.32.0", Driver.GetName().Version.ToString());
            Assert.Equal("4.0.32.3", FileVersionInfo.GetVersionInfo(Driver.Location).FileVersion);
        }
        #endregion

        #region Interface
        /// <summary>
        /// An unknown vendor or device gives null rather than an exception. The driver argument is
        /// left at its default of null here.
        /// </summary>
        [Fact]
        public void CreateRTUNeedsTheListedVendorAndDevice()
        {
            ISAxisMediaControlRTU type = new ISAxisMediaControlRTU();
            string vendor = type.Vendors[0];
            string device = type.GetDevices(vendor)[0];
            ISProject project = new ISProject();

            Assert.IsType<ISAxisMediaControlRTU>(type.CreateRTU(vendor, device, project));
            Assert.Null(type.CreateRTU("Other Vendor", device, project));
            Assert.Null(type.CreateRTU(vendor, "Other Device", project));
        }
        #endregion

        #region Camera
        [Fact]
        public void CreateChildGivesACameraWithItsOwnImageKey()
        {
            ISAxisMediaControlRTU rtu = new ISAxisMediaControlRTU();
            ISAxisMediaControlCamera camera = Assert.IsType<ISAxisMediaControlCamera>(rtu.CreateChild());

            // A camera's image key is its GenProtoImageKey ("GenProto" plus its NodeType), while a
            // plain point gets the literal "ISIOPoint".
            Assert.Equal(camera.GenProtoImageKey, rtu.IOPointImageKey(camera));
            Assert.Equal("ISIOPoint", rtu.IOPointImageKey(new ISIOPoint()));
        }

        /// <summary>
        /// MediaType is stored as the enum name under the property "MediaType". A value that is not
        /// a known name, or one removed by setting null, reads back as mjpeg.
        /// </summary>
        [Fact]
        public void MediaTypeIsStoredAndFallsBackToMjpeg()
        {
            ISAxisMediaControlCamera camera = new ISAxisMediaControlCamera();
            camera.MediaType = AXISMEDIACONTROL_MediaType.h264;
            Assert.Equal("h264", camera.GetPropertyValue("MediaType", null));
            Assert.Equal(AXISMEDIACONTROL_MediaType.h264, camera.MediaType);

            camera.SetPropertyValue("MediaType", "vp9");
            Assert.Equal(AXISMEDIACONTROL_MediaType.mjpeg, camera.MediaType);

            camera.MediaType = AXISMEDIACONTROL_MediaType.h265;
            // SetPropertyValue with null removes the stored value, so this checks the fallback for
            // a missing value, not for an empty string.
            camera.SetPropertyValue("MediaType", null);
            Assert.Equal(AXISMEDIACONTROL_MediaType.mjpeg, camera.MediaType);
        }

        /// <summary>
        /// UpgradeNecessaryCheck returns null, meaning nothing is reported, but it still sets
        /// DriverClass back to the driver's camera implementation name as a side effect.
        /// </summary>
        [Fact]
        public void UpgradeCheckPutsBackTheDriverClass()
        {
            ISAxisMediaControlCamera camera = new ISAxisMediaControlCamera();
            camera.DriverClass = "Old.Camera";

            Assert.Null(camera.UpgradeNecessaryCheck());
            Assert.Equal(new ISAxisMediaControlDriver().GetCameraImplementationName(), camera.DriverClass);
        }
        #endregion
    }
}
