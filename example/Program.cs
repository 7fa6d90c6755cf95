// The start: does the site platform's part for the driver assembly, on the stand-in tree of
// stubs/, and prints what the driver's own code gives back.
using System;
using System.Collections.Generic;
using System.Reflection;
using CaldaVan.AxisMediaControl.Data;
using CaldaVan.ISTree;
using CaldaVan.UIFramework;

namespace CaldaVan.AxisMediaControl.Example
{
    /// <summary>
    /// Builds a project, driver, interface and two cameras in memory, runs quick setup on that
    /// tree, and prints the result of each step.
    /// </summary>
    public class Program
    {
        /// <summary>
        /// The regions run in order, and each one reads the tree built by the ones before it.
        /// </summary>
        public static void Main()
        {
            #region Driver
            ISProject project = new ISProject() { Name = "Site" };
            ISAxisMediaControlDriver driver = new ISAxisMediaControlDriver();
            // Add sets the driver's Parent, so any object below it can walk the Parent chain
            // (ISObject.Project) up to this project.
            project.Add(driver);
            // The interface and quick-setup types are looked up by name in this assembly rather
            // than referenced directly.
            Assembly assembly = driver.GetType().Assembly;
            Console.WriteLine("Driver: " + driver.GetDisplayName());
            Console.WriteLine("CanAdd: " + driver.CanAdd + ", IsOnline: " + driver.IsOnline + ", DriverClass: " + driver.DriverClass);
            Console.WriteLine("Camera implementation: " + driver.GetCameraImplementationName());
            #endregion

            #region Interface and cameras
            // This first instance only serves to list vendors and devices and to create the real
            // interface. GetType with true throws if the name is not found.
            ISRTU type = (ISRTU)Activator.CreateInstance(assembly.GetType(driver.GetRTUName(), true));
            string vendor = type.Vendors[0];
            // The first listed vendor and device are used, because CreateRTU gives null for any
            // pair it does not list.
            string device = type.GetDevices(vendor)[0];
            ISRTU rtu = type.CreateRTU(vendor, device, project, driver);
            driver.Add(rtu);
            // ISObject.Add only sets Parent and appends a child, so the driver's RTUList is
            // assigned separately.
            driver.RTUList = new List<ISRTU>() { rtu };
            Console.WriteLine("Interface: " + rtu.Name + " (" + vendor + ", " + device + ")");

            // The Lobby camera is kept for the checks at the end.
            ISAxisMediaControlCamera lobby = AddCamera(rtu, "Lobby", "192.0.2.10", AXISMEDIACONTROL_MediaType.mjpeg);
            AddCamera(rtu, "Loading Dock", "192.0.2.11", AXISMEDIACONTROL_MediaType.h264);
            #endregion

            #region Quick setup
            AxisMediaControlQuickConfig quick = (AxisMediaControlQuickConfig)Activator.CreateInstance(
                assembly.GetType(rtu.GetQuickConfigName, true), rtu);
            // Load must come before Cameras is read. It gives one row for each camera under the
            // interface.
            quick.Load();
            Console.WriteLine(quick.PropertiesFormTitle);
            foreach (QuickAxisMediaControlCamera row in quick.Cameras)
            {
                Console.WriteLine("  Row: " + row.Name + ", " + row.URL + ", " + row.Username + ", " + row.MediaType + ", PTZ " + row.PTZEnabled);
            }
            List<ComboItem> values;
            // For MediaType this yields one choice for each enum value. The string table is passed
            // along but never read.
            quick.GetComboValues(typeof(QuickAxisMediaControlCamera).GetProperty("MediaType"), new UIStringTable(), out values);
            foreach (ComboItem item in values)
            {
                Console.WriteLine("  MediaType choice: " + item.Text);
            }

            // These edits change only the quick-setup name and rows. Going by the tests, even OnOK
            // leaves the live objects as they were.
            quick.InterfaceName = "Front Building";
            quick.Cameras[0].MediaType = AXISMEDIACONTROL_MediaType.h265;
            quick.Cameras[0].PTZEnabled = true;
            // Removing row 1 (Loading Dock) turns into a delete, and the new row turns into an
            // add.
            quick.Cameras.RemoveAt(1);
            quick.Cameras.Add(new QuickAxisMediaControlCamera() { Name = "Car Park", URL = "192.0.2.12" });
            // "null" here means no errors were found.
            Console.WriteLine("Validate: " + Show(quick.Validate()));

            List<object> changes = new List<object>();
            List<object> adds = new List<object>();
            List<object> deletes = new List<object>();
            // OnOK reports its work in these lists instead of changing the tree. Changes are
            // copies that share the live IDs, and adds already point to the interface as their
            // Parent.
            quick.OnOK(changes, adds, deletes);
            foreach (ISObject change in changes)
            {
                Console.WriteLine("  Change: " + change.GetType().Name + " " + change.Name + Describe(change));
            }
            foreach (ISObject add in adds)
            {
                Console.WriteLine("  Add: " + add.Name + Describe(add) + " under " + add.Parent.Name);
            }
            foreach (ISObject delete in deletes)
            {
                Console.WriteLine("  Delete: " + delete.Name);
            }
            Console.WriteLine("Live tree: " + rtu.Name);
            // The live interface still lists Lobby and Loading Dock with their old values, because
            // the lists filled by OnOK were only printed, never applied.
            foreach (ISObject camera in rtu)
            {
                Console.WriteLine("  " + camera.Name + Describe(camera));
            }
            #endregion

            #region Checks
            Console.WriteLine("Driver UpgradeNecessaryCheck: " + Show(driver.UpgradeNecessaryCheck()) + ", Validate: " + Show(driver.Validate()));
            Console.WriteLine("Camera UpgradeNecessaryCheck: " + Show(lobby.UpgradeNecessaryCheck()) + ", Validate: " + Show(lobby.Validate()));
            #endregion
        }

        /// <summary>
        /// Creates a camera, sets all its fields, and only then adds it under the interface, which
        /// sets its Parent. The cast relies on CreateChild returning a camera.
        /// </summary>
        private static ISAxisMediaControlCamera AddCamera(ISRTU rtu, string name, string address, AXISMEDIACONTROL_MediaType mediaType)
        {
            ISAxisMediaControlCamera camera = (ISAxisMediaControlCamera)rtu.CreateChild();
            camera.Name = name;
            camera.IPAddress = address;
            camera.Username = "viewer";
            camera.Password = "viewer-password";
            camera.MediaType = mediaType;
            rtu.Add(camera);
            return camera;
        }

        /// <summary>
        /// Objects that are not cameras, such as the interface in the changes list, get an empty
        /// string and so print no details.
        /// </summary>
        private static string Describe(ISObject item)
        {
            ISAxisMediaControlCamera camera = item as ISAxisMediaControlCamera;
            if (camera == null)
            {
                return "";
            }
            return " (" + camera.IPAddress + ", " + camera.MediaType + ", PTZ " + camera.PTZEnabled + ")";
        }

        /// <summary>
        /// Prints a list as its count. For example, a list with one error prints "1 item(s)", and a
        /// null list prints "null".
        /// </summary>
        private static string Show<T>(List<T> list)
        {
            return list == null ? "null" : list.Count + " item(s)";
        }
    }
}
