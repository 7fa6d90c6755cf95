// Stand-in for the platform library CaldaVan.UIFramework, written from this driver's calls. The
// platform's form renderer, which reads these attributes, is not rebuilt.
using System;

namespace CaldaVan.UIFramework
{
    public enum LayoutType
    {
        Vertical,
        Horizontal,
        Dialog
    }

    public enum UIControlType
    {
        Textbox,
        Checkbox,
        Combo,
        ConfiguredItems,
        ExtendedList
    }

    public enum UIRuleType
    {
        DataType,
        ListDataType,
        ColumnOrder,
        ColumnWidth,
        Option,
        OnlyIfChanged,
        Combo
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class LayoutAttribute : Attribute
    {
        public LayoutAttribute(LayoutType layoutType, bool option)
        {
            LayoutType = layoutType;
            Option = option;
        }

        public LayoutType LayoutType { get; private set; }
        public bool Option { get; private set; }
    }

    [AttributeUsage(AttributeTargets.Property)]
    public class ControlTypeAttribute : Attribute
    {
        public ControlTypeAttribute(UIControlType controlType)
        {
            ControlType = controlType;
        }

        public UIControlType ControlType { get; private set; }
        public string Label { get; set; }
        public string LabelID { get; set; }
    }

    [AttributeUsage(AttributeTargets.Property, AllowMultiple = true)]
    public class RuleTypeAttribute : Attribute
    {
        public RuleTypeAttribute(UIRuleType ruleType)
        {
            RuleType = ruleType;
        }

        public UIRuleType RuleType { get; private set; }
        public Type DataType { get; set; }
        public int IntValue { get; set; }
        public string StringValue { get; set; }
    }

    /// <summary>
    /// One entry of a combo box: the text shown and the value it stands for.
    /// </summary>
    public class ComboItem
    {
        public ComboItem(string text, object value)
        {
            Text = text;
            Value = value;
        }

        public string Text { get; private set; }
        public object Value { get; private set; }
    }

    /// <summary>
    /// The renderer's table of translated labels; the driver passes it on unread.
    /// </summary>
    public class UIStringTable
    {
    }
}
