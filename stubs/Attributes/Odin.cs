// Stand-in for Sirenix Odin Inspector's attributes (Sirenix.OdinInspector, not available here): editor-only markers
// with no behaviour at run time.
using System;

namespace Sirenix.OdinInspector
{
    public enum ButtonStyle
    {
        Box
    }

    public enum InlineEditorModes
    {
        FullEditor,
        LargePreview
    }

    public enum InlineEditorObjectFieldModes
    {
        Boxed
    }

    /// <summary>
    /// Here and in the attributes below, the constructors in this stub discard every argument,
    /// unlike Odin, whose attributes keep them (group names, conditions, widths, orders) in fields
    /// its inspector reads.
    /// </summary>
    public class BoxGroupAttribute : Attribute
    {
        public BoxGroupAttribute(string group, bool showLabel = true, bool centerLabel = false)
        {
        }
    }

    public class VerticalGroupAttribute : Attribute
    {
        public VerticalGroupAttribute(string groupId)
        {
        }
    }

    public class HideIfAttribute : Attribute
    {
        public HideIfAttribute(string condition, object optionalValue = null, bool animate = true)
        {
        }
    }

    public class ShowIfAttribute : Attribute
    {
        public ShowIfAttribute(string condition, object optionalValue = null, bool animate = true)
        {
        }
    }

    public class ButtonAttribute : Attribute
    {
        public ButtonAttribute(string name, ButtonStyle style = ButtonStyle.Box)
        {
        }
    }

    public class TableListAttribute : Attribute
    {
        public bool AlwaysExpanded;
    }

    public class TableColumnWidthAttribute : Attribute
    {
        public TableColumnWidthAttribute(int width, bool resizable = true)
        {
        }
    }

    public class PropertyOrderAttribute : Attribute
    {
        public PropertyOrderAttribute(float order)
        {
        }
    }

    public class InlineEditorAttribute : Attribute
    {
        public bool Expanded;

        public InlineEditorAttribute(InlineEditorModes inlineEditorMode, InlineEditorObjectFieldModes objectFieldMode)
        {
        }
    }

    public class ValueDropdownAttribute : Attribute
    {
        public ValueDropdownAttribute(string valuesGetter)
        {
        }
    }

    public class InlinePropertyAttribute : Attribute
    {
    }

    public class ShowInInspectorAttribute : Attribute
    {
    }

    public class ReadOnlyAttribute : Attribute
    {
    }

    public class HideLabelAttribute : Attribute
    {
    }

    public class EnumToggleButtonsAttribute : Attribute
    {
    }

    public class AssetListAttribute : Attribute
    {
    }
}
