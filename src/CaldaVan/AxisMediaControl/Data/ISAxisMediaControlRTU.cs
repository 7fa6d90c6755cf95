/*
 * Represents one Axis Media Control interface under the driver. It offers a single vendor and
 * device pair for creation, names its quick-configuration class and creates Axis cameras as its
 * children.
 */
using CaldaVan.ISMessaging;
using CaldaVan.ISTree;
using CaldaVan.UIFramework;
using System.Collections.Generic;
using CaldaVan.CommonUtil;

namespace CaldaVan.AxisMediaControl.Data
{
    [LayoutAttribute(LayoutType.Vertical, false)]
    public class ISAxisMediaControlRTU : ISVideoRTU
    {
        private const string VENDOR = "Axis Media Control";
        private const string DEVICE = "Axis Media Control Interface";

        #region Overrides
        /// <summary>
        /// Nodes of type ISGenProtoNode supply their own image key; any other point gets the
        /// generic key "ISIOPoint".
        /// </summary>
        public override string IOPointImageKey(ISIOPoint point)
        {
            if (point is ISGenProtoNode)
            {
                return ((ISGenProtoNode)point).GenProtoImageKey;
            }
            else
            {
                return "ISIOPoint";
            }
        }

        public ISAxisMediaControlRTU()
        {
            Name = "New Axis Media Control Interface";
        }

        public override List<string> Vendors
        {
            get
            {
                return new List<string>() { VENDOR };
            }
        }

        /// <summary>
        /// The vendor argument is not consulted; the single device is listed for any vendor.
        /// </summary>
        public override List<string> GetDevices(string vendor)
        {
            return new List<string>() { DEVICE };
        }

        public override ISRTU CreateRTU(string vendor, string device, ISProject project, ISDriver driver = null)
        {
            // Only the exact VENDOR and DEVICE pair creates an interface; any other pair yields
            // null.
            if (vendor == VENDOR && device == DEVICE)
            {
                return new ISAxisMediaControlRTU();
            }
            return null;
        }

        public override string GetQuickConfigName
        {
            get
            {
                return "CaldaVan.AxisMediaControl.Data.AxisMediaControlQuickConfig";
            }
        }

        public override ISObject CreateChild()
        {
            return new ISAxisMediaControlCamera();
        }
        #endregion
    }
}
