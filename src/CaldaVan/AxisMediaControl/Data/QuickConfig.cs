/*
 * Backs a quick-configuration dialog for an Axis Media Control interface.
 * AxisMediaControlQuickConfig loads the interface name and one editable row per child camera, and
 * each row copies its fields from its camera. On OK it turns the edits into three lists: clones of
 * the interface and of changed cameras, new cameras for added rows, and existing cameras that no
 * row refers to. Edits are written to clones or new objects rather than to the loaded tree
 * objects.
 */
using System;
using System.Collections.Generic;
using CaldaVan.UIFramework;
using CaldaVan.ISTree;
using CaldaVan.ISMessaging;
using System.Reflection;

namespace CaldaVan.AxisMediaControl.Data
{
    /// <summary>
    /// One editable dialog row for a camera. Camera is the source object, or null for a row the
    /// user added, and NewCamera tells OnOK whether to clone or create.
    /// </summary>
    [LayoutAttribute(LayoutType.Horizontal, false)]
    public class QuickAxisMediaControlCamera
    {
        #region Properties

        public ISAxisMediaControlCamera Camera { get; set; }
        public bool NewCamera { get; set; }

        [ControlType(UIControlType.Textbox, Label = "Name", LabelID = "AXISMEDIACONTROLQUICKNAME")]
        [RuleType(UIRuleType.ColumnOrder, IntValue = 0)]
        [RuleType(UIRuleType.ColumnWidth, IntValue = 150)]
        public string Name { get; set; }

        /// <summary>
        /// Shown as "IP Address or URL" but read from and written to the camera's IPAddress
        /// property.
        /// </summary>
        [ControlType(UIControlType.Textbox, Label = "IP Address or URL", LabelID = "AXISMEDIACONTROLQUICKURL")]
        [RuleType(UIRuleType.ColumnOrder, IntValue = 2)]
        [RuleType(UIRuleType.ColumnWidth, IntValue = 300)]
        public string URL { get; set; }

        [ControlType(UIControlType.Textbox, Label = "Username", LabelID = "AXISMEDIACONTROLQUICKUSERNAME")]
        [RuleType(UIRuleType.ColumnOrder, IntValue = 3)]
        [RuleType(UIRuleType.ColumnWidth, IntValue = 100)]
        public string Username { get; set; }

        [ControlType(UIControlType.Textbox, Label = "Password", LabelID = "AXISMEDIACONTROLQUICKPASSWORD")]
        [RuleType(UIRuleType.Option, StringValue = "Masked")]
        [RuleType(UIRuleType.ColumnOrder, IntValue = 4)]
        [RuleType(UIRuleType.ColumnWidth, IntValue = 100)]
        public string Password { get; set; }

        [ControlType(UIControlType.Combo, Label = "Media Type", LabelID = "AXISMEDIACONTROLQUICKMEDIA")]
        [RuleType(UIRuleType.ColumnOrder, IntValue = 5)]
        [RuleType(UIRuleType.ColumnWidth, IntValue = 80)]
        public AXISMEDIACONTROL_MediaType MediaType { get; set; }

        [ControlType(UIControlType.Checkbox, Label = "PTZ Enabled", LabelID = "AXISMEDIACONTROLQUICKPTZENABLED")]
        [RuleType(UIRuleType.ColumnOrder, IntValue = 6)]
        [RuleType(UIRuleType.ColumnWidth, IntValue = 100)]
        public bool PTZEnabled { get; set; }
        #endregion

        #region Constructor
        /// <summary>
        /// Used when the dialog adds a row: with Camera left null the row always reports Changed,
        /// so OnOK creates a camera from it.
        /// </summary>
        public QuickAxisMediaControlCamera()
        {
            Name = "New Camera";
            NewCamera = true;
        }

        /// <summary>
        /// Rows for existing cameras pass newCamera as false, so their edits go to a clone instead
        /// of a new camera.
        /// </summary>
        public QuickAxisMediaControlCamera(ISAxisMediaControlCamera camera, bool newCamera = true)
        {
            Camera = camera;
            NewCamera = newCamera;
            Load();
        }
        #endregion

        public bool Changed
        {
            get
            {
                // A null Camera counts as changed; otherwise any field that differs from the
                // camera's value, whether string, boolean or enum, marks the row as changed.
                return (Camera == null ||
                    Name != Camera.Name ||
                    URL != Camera.IPAddress ||
                    Username != Camera.Username ||
                    Password != Camera.Password ||
                    PTZEnabled != Camera.PTZEnabled ||
                    MediaType != Camera.MediaType);
            }
        }

        public void Load()
        {
            if (Camera != null)
            {
                Name = Camera.Name;
                URL = Camera.IPAddress;
                Username = Camera.Username;
                Password = Camera.Password;
                PTZEnabled = Camera.PTZEnabled;
                MediaType = Camera.MediaType;
            }
        }

        /// <summary>
        /// Writes every row field into the given camera, which OnOK passes as either a clone or a
        /// new camera.
        /// </summary>
        public void Unload(ISAxisMediaControlCamera camera)
        {
            camera.Name = Name;
            camera.IPAddress = URL;
            camera.Username = Username;
            camera.Password = Password;
            camera.PTZEnabled = PTZEnabled;
            camera.MediaType = MediaType;
        }
    }

    #region AxisMediaControlQuickConfig
    [LayoutAttribute(LayoutType.Dialog, false)]
    public class AxisMediaControlQuickConfig
    {
        #region Properties
        [ControlType(UIControlType.Textbox, Label = "Name:", LabelID = "AXISMEDIACONTROLINTERFACENAME")]
        [RuleType(UIRuleType.OnlyIfChanged)]
        public string InterfaceName
        {
            get;
            set;
        }

        [ControlType(UIControlType.ExtendedList, Label = "Cameras:", LabelID = "AXISMEDIACONTROLQUICKCAMERAS")]
        [RuleType(UIRuleType.ListDataType, DataType = typeof(QuickAxisMediaControlCamera))]
        [RuleType(UIRuleType.Option, StringValue = "CanAdd")]
        [RuleType(UIRuleType.Option, StringValue = "CanDelete")]
        public List<QuickAxisMediaControlCamera> Cameras
        {
            get;
            set;
        }

        public string PropertiesFormTitle
        {
            get
            {
                return "Configure " + RTU.Name;
            }
        }
        #endregion

        public ISAxisMediaControlRTU RTU
        {
            get;
            set;
        }

        #region Constructors
        /// <summary>
        /// Expects an ISAxisMediaControlRTU; any other object leaves RTU null, while Load, Changed
        /// and OnOK all read RTU and need it non-null.
        /// </summary>
        public AxisMediaControlQuickConfig(ISObject rtu)
        {
            RTU = rtu as ISAxisMediaControlRTU;
        }
        #endregion

        /// <summary>
        /// Rebuilds Cameras from scratch each time, so rows added but not yet saved are dropped
        /// when NeedRefresh reloads.
        /// </summary>
        public void Load()
        {
            InterfaceName = RTU.Name;
            Cameras = new List<QuickAxisMediaControlCamera>();
            // foreach casts each child to ISAxisMediaControlCamera, so every child of the
            // interface must be of that type.
            foreach (ISAxisMediaControlCamera camera in RTU)
            {
                Cameras.Add(new QuickAxisMediaControlCamera(camera, false));
            }
        }

        /// <summary>
        /// Returns at the first difference found, checking the interface name first and then each
        /// row in list order.
        /// </summary>
        public bool Changed()
        {
            if (RTU.Name != InterfaceName)
            {
                return true;
            }
            foreach (QuickAxisMediaControlCamera camera in Cameras)
            {
                if (camera.Changed)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Only the interface name is copied; camera rows are written separately in OnOK.
        /// </summary>
        public void Unload(ISAxisMediaControlRTU rtu)
        {
            rtu.Name = InterfaceName;
        }

        /// <summary>
        /// Returns UIRuleType.Combo for any property; only MediaType gets entries, in enum order,
        /// and other names get an empty list.
        /// </summary>
        public UIRuleType GetComboValues(PropertyInfo property, UIStringTable stringTable, out List<ComboItem> values)
        {
            values = new List<ComboItem>();

            switch (property.Name)
            {
                case "MediaType":
                    values.Add(new ComboItem(AXISMEDIACONTROL_MediaType.mjpeg.ToString(), AXISMEDIACONTROL_MediaType.mjpeg));
                    values.Add(new ComboItem(AXISMEDIACONTROL_MediaType.h264.ToString(), AXISMEDIACONTROL_MediaType.h264));
                    values.Add(new ComboItem(AXISMEDIACONTROL_MediaType.h265.ToString(), AXISMEDIACONTROL_MediaType.h265));
                    values.Add(new ComboItem(AXISMEDIACONTROL_MediaType.mpeg4.ToString(), AXISMEDIACONTROL_MediaType.mpeg4));
                    values.Add(new ComboItem(AXISMEDIACONTROL_MediaType.CUSTOM.ToString(), AXISMEDIACONTROL_MediaType.CUSTOM));
                    break;
            }
            return UIRuleType.Combo;
        }

        /// <summary>
        /// Reloads and asks for a refresh only when the changed object lies under this interface,
        /// as judged by HasParent(RTU, false).
        /// </summary>
        public bool NeedRefresh(object refreshObj)
        {
            if (refreshObj is ISObject &&
                ((ISObject)refreshObj).HasParent(RTU, false))
            {
                Load();
                return true;
            }

            return false;
        }

        public void OnOK(List<object> changes, List<object> adds, List<object> deletes)
        {
            // The loaded interface is not edited here: a clone receives the new name and goes into
            // changes.
            if (Changed())
            {
                ISAxisMediaControlRTU changedRTU = RTU.Project.Clone(RTU, false) as ISAxisMediaControlRTU;
                Unload(changedRTU);
                changes.Add(changedRTU);
            }

            for (int i = 0; i < Cameras.Count; i++)
            {
                if (Cameras[i].Changed)
                {
                    if (!Cameras[i].NewCamera)
                    {
                        ISAxisMediaControlCamera changedCamera = RTU.Project.Clone(Cameras[i].Camera, false) as ISAxisMediaControlCamera;
                        Cameras[i].Unload(changedCamera);
                        changes.Add(changedCamera);
                    }
                    else
                    {
                        // New rows become new cameras parented to this interface.
                        ISAxisMediaControlCamera add = new ISAxisMediaControlCamera();
                        add.Parent = RTU;
                        Cameras[i].Unload(add);
                        adds.Add(add);
                    }
                }
            }

            // A camera is deleted when no row refers to it by ID. For example, with cameras A and
            // B loaded and row B removed in the dialog, only B goes into deletes.
            foreach (ISAxisMediaControlCamera camera in RTU)
            {
                bool exists = false;

                foreach (var item in Cameras)
                {
                    // Rows with a null Camera, the newly added ones, never match; the
                    // non-short-circuit OR keeps exists true once any row matches.
                    exists = exists | (item.Camera != null && item.Camera.ID == camera.ID);
                }

                if (!exists)
                {
                    deletes.Add(camera);
                }
            }
        }

        /// <summary>
        /// No checks are added, so this returns null.
        /// </summary>
        public List<PropertyError> Validate()
        {
            List<PropertyError> errors = new List<PropertyError>();

            if (errors.Count > 0)
            {
                return errors;
            }
            return null;
        }
    }
    #endregion
}
