/*
 * Describes the Axis Media Control driver in the configuration tree: its display name, the RTU
 * type it holds, the camera driver class name and fixed capability flags. Online state mirrors
 * whether the driver is enabled. The upgrade check and validation defer to the base class and turn
 * empty results into null.
 */
using CaldaVan.ISMessaging;
using CaldaVan.ISTree;
using CaldaVan.UIFramework;
using CaldaVan.CommonUtil;
using System.Collections.Generic;

namespace CaldaVan.AxisMediaControl.Data
{
    [LayoutAttribute(LayoutType.Vertical, false)]
    public class ISAxisMediaControlDriver : ISDriver
    {
        #region Properties
        /// <summary>
        /// The data-type rule limits the interface list to ISAxisMediaControlRTU entries, the same
        /// type GetRTUName names.
        /// </summary>
        [ControlTypeAttribute(UIControlType.ConfiguredItems,
        Label = "Interface List:",
        LabelID = "INTERFACELIST")]
        [RuleTypeAttribute(UIRuleType.DataType, DataType = typeof(ISAxisMediaControlRTU))]
        public override List<ISRTU> RTUList { get; set; }

        #endregion
        #region Overrides
        public override string GetDisplayName()
        {
            return "Axis Media Control";
        }

        public override string GetRTUName()
        {
            return "CaldaVan.AxisMediaControl.Data.ISAxisMediaControlRTU";
        }

        /// <summary>
        /// Returns the same class name that ISAxisMediaControlCamera writes to its DriverClass.
        /// </summary>
        public override string GetCameraImplementationName()
        {
            return "CaldaVan.AxisMediaControl.Driver.AxisMediaControlCamera";
        }

        public override List<string> CommDLLs
        {
            get
            {
                return null;
            }
        }

        public override bool CanAdd
        {
            get { return false; }
        }

        /// <summary>
        /// Reads follow IsEnabled and assignments are ignored, so online state changes only through
        /// IsEnabled.
        /// </summary>
        public override bool IsOnline
        {
            get { return IsEnabled; }
            set { }
        }
        public override bool HasMessages
        {
            get
            {
                return false;
            }
        }
        public override LicenseInfoMessage.DriverClasses DriverClass
        {
            get
            {
                return LicenseInfoMessage.DriverClasses.Video;
            }
        }
        public override bool HasDriverServiceDriver
        {
            get
            {
                return false;
            }
        }
        #endregion

        public ISAxisMediaControlDriver()
        {
            this.Name = "New Axis Media Control Driver";
        }

        public override string GetDefault(string commType, string name)
        {
            return base.GetDefault(commType, name);
        }

        public override bool IsValidAction(ActionType actionType)
        {
            return base.IsValidAction(actionType);
        }

        public override List<ISObject> UpgradeNecessaryCheck()
        {
            base.UpgradeNecessaryCheck();

            // Nothing is added to this list here, so after the base check the method returns null.
            List<ISObject> ret = new List<ISObject>();

            if (ret.Count > 0)
            {
                return ret;
            }
            return null;
        }

        public override List<PropertyError> Validate()
        {
            List<PropertyError> errors = base.Validate();

            // A null base result counts as no errors; the caller gets the list only when it has
            // entries, and null otherwise.
            if (errors == null)
            {
                errors = new List<PropertyError>();
            }

            if (errors.Count > 0)
            {
                return errors;
            }

            return null;
        }
    }
}
