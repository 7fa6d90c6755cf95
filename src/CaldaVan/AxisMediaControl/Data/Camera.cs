/*
 * Defines the media types an Axis Media Control camera can use, and a camera node that keeps its
 * chosen type as a string property and parses it back to the enum on each read. The constructor
 * sets the default name, node type, media type and driver class. The upgrade check sets the driver
 * class again.
 */
using CaldaVan.ISTree;
using CaldaVan.UIFramework;
using System;
using System.Collections.Generic;
using CaldaVan.CommonUtil;

namespace CaldaVan.AxisMediaControl.Data
{
    public enum AXISMEDIACONTROL_MediaType
    {
        mjpeg,
        h264,
        h265,
        mpeg4,
        CUSTOM
    }

    [LayoutAttribute(LayoutType.Vertical, false)]
    public class ISAxisMediaControlCamera : ISGenProtoCamera
    {
        #region Properties

        [ControlTypeAttribute(UIControlType.Combo,
            Label = "Media Type:",
            LabelID = "AXISMEDIACONTROLMEDIATYPE")]
        [DoNotSerializeAttribute()]
        public AXISMEDIACONTROL_MediaType MediaType
        {
            get
            {
                AXISMEDIACONTROL_MediaType mediaType = AXISMEDIACONTROL_MediaType.mjpeg;
                // When the stored text does not name a member, TryParse sets mediaType to the enum
                // default, which is mjpeg.
                Enum.TryParse(GetPropertyValue("MediaType", AXISMEDIACONTROL_MediaType.mjpeg.ToString()), out mediaType);
                return mediaType;
            }

            set
            {
                SetPropertyValue("MediaType", value.ToString());
            }
        }
        #endregion

        public ISAxisMediaControlCamera() : base()
        {
            Name = "New AxisMediaControl Camera";
            NodeType = GenProtoNodeType.Camera;
            MediaType = AXISMEDIACONTROL_MediaType.mjpeg;
            DriverClass = "CaldaVan.AxisMediaControl.Driver.AxisMediaControlCamera";
        }

        public override List<ISObject> UpgradeNecessaryCheck()
        {
            base.UpgradeNecessaryCheck();

            DriverClass = "CaldaVan.AxisMediaControl.Driver.AxisMediaControlCamera";

            return null;
        }
    }
}
