// Stand-in for the platform library CaldaVan.ISTree, written from this driver's calls: the
// configuration tree (objects, projects, interfaces, drivers and cameras) in memory.
using System;
using System.Collections;
using System.Collections.Generic;
using CaldaVan.ISMessaging;

namespace CaldaVan.ISTree
{
    /// <summary>
    /// An action on a tree object that a driver may allow or refuse.
    /// </summary>
    public enum ActionType
    {
    }

    public enum GenProtoNodeType
    {
        Camera
    }

    /// <summary>
    /// An error that Validate reports against one property.
    /// </summary>
    public class PropertyError
    {
        public PropertyError(string propertyName, string message)
        {
            PropertyName = propertyName;
            Message = message;
        }

        public string PropertyName { get; private set; }
        public string Message { get; private set; }
    }

    /// <summary>
    /// A node of the tree; enumerating it gives the children added with Add.
    /// </summary>
    public class ISObject : IEnumerable<ISObject>
    {
        private List<ISObject> children = new List<ISObject>();
        private Dictionary<string, string> properties = new Dictionary<string, string>();

        #region Properties
        public Guid ID { get; private set; } = Guid.NewGuid();
        public string Name { get; set; }
        public bool IsEnabled { get; set; } = true;

        /// <summary>
        /// Setting it alone does not make this object one of the parent's children.
        /// </summary>
        public ISObject Parent { get; set; }

        public ISProject Project
        {
            get
            {
                ISObject item = this;
                while (item != null && !(item is ISProject))
                {
                    item = item.Parent;
                }
                return item as ISProject;
            }
        }
        #endregion

        public void Add(ISObject child)
        {
            child.Parent = this;
            children.Add(child);
        }

        /// <summary>
        /// A missing or null value gives defaultValue; setting null removes the value.
        /// </summary>
        public string GetPropertyValue(string name, string defaultValue)
        {
            string value;
            return properties.TryGetValue(name, out value) ? value : defaultValue;
        }

        public void SetPropertyValue(string name, string value)
        {
            if (value == null)
            {
                properties.Remove(name);
            }
            else
            {
                properties[name] = value;
            }
        }

        public bool HasParent(ISObject parent, bool immediateOnly)
        {
            for (ISObject item = Parent; item != null; item = immediateOnly ? null : item.Parent)
            {
                if (parent != null && item.ID == parent.ID)
                {
                    return true;
                }
            }
            return false;
        }

        #region Overridables
        public virtual ISObject CreateChild()
        {
            return null;
        }

        public virtual List<ISObject> UpgradeNecessaryCheck()
        {
            return null;
        }

        public virtual List<PropertyError> Validate()
        {
            if (string.IsNullOrEmpty(Name))
            {
                return new List<PropertyError>() { new PropertyError("Name", "A name is required.") };
            }
            return null;
        }
        #endregion

        /// <summary>
        /// A detached copy with the same ID and Parent, its own property values, and copies of the
        /// children only when asked.
        /// </summary>
        internal ISObject Copy(bool includeChildren)
        {
            ISObject copy = (ISObject)MemberwiseClone();
            copy.properties = new Dictionary<string, string>(properties);
            copy.children = new List<ISObject>();
            if (includeChildren)
            {
                foreach (ISObject child in children)
                {
                    copy.Add(child.Copy(true));
                }
            }
            return copy;
        }

        public IEnumerator<ISObject> GetEnumerator()
        {
            return children.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    public class ISProject : ISObject
    {
        public ISObject Clone(ISObject source, bool includeChildren)
        {
            return source.Copy(includeChildren);
        }
    }

    public class ISIOPoint : ISObject
    {
    }

    public class ISGenProtoNode : ISIOPoint
    {
        public GenProtoNodeType NodeType { get; set; }

        public string GenProtoImageKey
        {
            get { return "GenProto" + NodeType; }
        }
    }

    public class ISGenProtoCamera : ISGenProtoNode
    {
        public string DriverClass { get; set; }
        public string IPAddress { get; set; }
        public string Username { get; set; }
        public string Password { get; set; }
        public bool PTZEnabled { get; set; }
    }

    /// <summary>
    /// An interface under a driver, the parent of its cameras.
    /// </summary>
    public abstract class ISRTU : ISObject
    {
        public abstract List<string> Vendors { get; }
        public abstract List<string> GetDevices(string vendor);
        public abstract ISRTU CreateRTU(string vendor, string device, ISProject project, ISDriver driver = null);
        public abstract string GetQuickConfigName { get; }
        public abstract string IOPointImageKey(ISIOPoint point);
    }

    public abstract class ISVideoRTU : ISRTU
    {
    }

    public abstract class ISDriver : ISObject
    {
        public abstract List<ISRTU> RTUList { get; set; }
        public abstract List<string> CommDLLs { get; }
        public abstract bool CanAdd { get; }
        public abstract bool IsOnline { get; set; }
        public abstract bool HasMessages { get; }
        public abstract LicenseInfoMessage.DriverClasses DriverClass { get; }
        public abstract bool HasDriverServiceDriver { get; }

        public abstract string GetDisplayName();
        public abstract string GetRTUName();
        public abstract string GetCameraImplementationName();

        /// <summary>
        /// The platform knows no defaults of its own.
        /// </summary>
        public virtual string GetDefault(string commType, string name)
        {
            return null;
        }

        /// <summary>
        /// The platform allows every action.
        /// </summary>
        public virtual bool IsValidAction(ActionType actionType)
        {
            return true;
        }
    }
}
