/*
 * Checks quick setup against a live interface that holds two cameras. xUnit creates a new instance
 * for each test, so the constructor builds a fresh project, driver, interface and two cameras,
 * then loads the rows every time. The tests edit the rows and inspect what OnOK, GetComboValues
 * and NeedRefresh give back, including whether the live objects stay untouched.
 */
using System;
using System.Collections.Generic;
using CaldaVan.AxisMediaControl.Data;
using CaldaVan.ISTree;
using CaldaVan.UIFramework;
using Xunit;

namespace CaldaVan.AxisMediaControl.Tests
{
    public class QuickConfigTests
    {
        private readonly ISProject project = new ISProject() { Name = "Site" };
        private readonly ISAxisMediaControlRTU rtu = new ISAxisMediaControlRTU();
        private readonly ISAxisMediaControlCamera first;
        private readonly ISAxisMediaControlCamera second;
        private readonly AxisMediaControlQuickConfig quick;
        /// <summary>
        /// OnOK fills these three lists. They start empty in each test, so their counts show
        /// exactly what a single OnOK produced.
        /// </summary>
        private readonly List<object> changes = new List<object>();
        private readonly List<object> adds = new List<object>();
        private readonly List<object> deletes = new List<object>();

        public QuickConfigTests()
        {
            ISAxisMediaControlDriver driver = new ISAxisMediaControlDriver();
            project.Add(driver);
            driver.Add(rtu);
            first = AddCamera("Lobby");
            second = AddCamera("Dock");
            // The config is created by reflection with the interface as its constructor argument,
            // as the platform does. Load must run before any row is read.
            quick = (AxisMediaControlQuickConfig)Activator.CreateInstance(typeof(AxisMediaControlQuickConfig), rtu);
            quick.Load();
        }

        /// <summary>
        /// CreateChild only creates the camera. rtu.Add is what attaches it, setting Parent and
        /// making it one of the interface's children.
        /// </summary>
        private ISAxisMediaControlCamera AddCamera(string name)
        {
            ISAxisMediaControlCamera camera = (ISAxisMediaControlCamera)rtu.CreateChild();
            camera.Name = name;
            camera.IPAddress = "camera.invalid";
            rtu.Add(camera);
            return camera;
        }

        /// <summary>
        /// Renaming the interface, changing row 0, removing row 1 and adding a new row should
        /// produce two changes (interface first, then camera), one add and one delete.
        /// </summary>
        [Fact]
        public void OnOKHandsBackEachChangeAddAndDelete()
        {
            quick.InterfaceName = "Front";
            quick.Cameras[0].MediaType = AXISMEDIACONTROL_MediaType.h264;
            quick.Cameras.RemoveAt(1);
            quick.Cameras.Add(new QuickAxisMediaControlCamera() { Name = "Car Park" });

            quick.OnOK(changes, adds, deletes);

            Assert.Equal(2, changes.Count);
            // Changes are copies that share the live object's ID, while the live interface keeps
            // its name and the live camera keeps mjpeg.
            ISAxisMediaControlRTU changedRTU = Assert.IsType<ISAxisMediaControlRTU>(changes[0]);
            Assert.Equal(rtu.ID, changedRTU.ID);
            Assert.Equal("Front", changedRTU.Name);
            Assert.Equal("New Axis Media Control Interface", rtu.Name);

            ISAxisMediaControlCamera changedCamera = Assert.IsType<ISAxisMediaControlCamera>(changes[1]);
            Assert.Equal(first.ID, changedCamera.ID);
            Assert.Equal(AXISMEDIACONTROL_MediaType.h264, changedCamera.MediaType);
            Assert.Equal(AXISMEDIACONTROL_MediaType.mjpeg, first.MediaType);

            ISAxisMediaControlCamera added = Assert.IsType<ISAxisMediaControlCamera>(Assert.Single(adds));
            Assert.Equal("Car Park", added.Name);
            // The added camera points to the interface as its Parent, yet the final check shows it
            // is not among the interface's children. As ISObject notes, setting Parent alone does
            // not attach an object.
            Assert.Same(rtu, added.Parent);
            // A delete is the live camera object itself, not a copy.
            Assert.Same(second, Assert.Single(deletes));
            Assert.Equal(new ISObject[] { first, second }, rtu);
        }

        /// <summary>
        /// Right after Load, Changed is false, and OnOK with no edits leaves all three lists empty.
        /// </summary>
        [Fact]
        public void OnOKWithNothingEditedFillsNoList()
        {
            Assert.False(quick.Changed());
            quick.OnOK(changes, adds, deletes);

            Assert.Empty(changes);
            Assert.Empty(adds);
            Assert.Empty(deletes);
        }

        /// <summary>
        /// The result is Combo for any property. MediaType gets every enum value in declaration
        /// order, while any other property gets an empty list.
        /// </summary>
        [Fact]
        public void ComboValuesOnlyForMediaType()
        {
            List<ComboItem> values;
            Assert.Equal(UIRuleType.Combo, quick.GetComboValues(typeof(QuickAxisMediaControlCamera).GetProperty("MediaType"), new UIStringTable(), out values));
            Assert.Equal(Enum.GetValues<AXISMEDIACONTROL_MediaType>(), values.ConvertAll(item => (AXISMEDIACONTROL_MediaType)item.Value));

            Assert.Equal(UIRuleType.Combo, quick.GetComboValues(typeof(QuickAxisMediaControlCamera).GetProperty("Name"), new UIStringTable(), out values));
            Assert.Empty(values);
        }

        /// <summary>
        /// A new interface outside this tree is not a reason to reload, so the cleared rows stay
        /// empty. A camera under this interface is a reason, and the reload brings back both rows.
        /// </summary>
        [Fact]
        public void NeedRefreshReloadsOnlyForObjectsUnderTheInterface()
        {
            quick.Cameras.Clear();
            Assert.False(quick.NeedRefresh(new ISAxisMediaControlRTU()));
            Assert.Empty(quick.Cameras);

            Assert.True(quick.NeedRefresh(second));
            Assert.Equal(2, quick.Cameras.Count);
        }
    }
}
