// Stand-in for the host's data-link and modifier model, which can't be had here.
using System.Collections.Generic;
using System.Windows;
using Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.DataModel;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.DataLink
{
    /// <summary>Holds the data links and modifiers of a component as an attached property.</summary>
    public static class DataLinkComponent
    {
        public static readonly DependencyProperty DataLinkModifiersProperty = DependencyProperty.RegisterAttached(
            "DataLinkModifiers", typeof(DataLinkModifiers), typeof(DataLinkComponent));

        public static DataLinkModifiers GetDataLinkModifiers(UIElement element)
        {
            return (DataLinkModifiers)element.GetValue(DataLinkModifiersProperty);
        }

        public static void SetDataLinkModifiers(UIElement element, DataLinkModifiers value)
        {
            element.SetValue(DataLinkModifiersProperty, value);
        }
    }
}

namespace Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.DataModel
{
    public class DataLinkModifiers : List<DataLinkModifier> { }

    public class DataLinkModifier
    {
        public DataLinkList DataLinks { get; set; }
        public Modifier Modifier { get; set; }
        public Modifier GroupModifier { get; set; }
        public Modifier MandatoryModifier { get; set; }
    }

    public class DataLinkList : List<DataLink> { }

    /// <summary>Links a property of the component to an expression.</summary>
    public abstract class DataLink
    {
        public string PropertyName { get; set; }
        public object Value { get; set; }
    }

    public class SimpleDataLink : DataLink { }

    /// <summary>A data link scaled between two limits.</summary>
    public class AdvanceDataLink : DataLink
    {
        public object LowLimit { get; set; }
        public object HighLimit { get; set; }
    }

    public class Modifier
    {
        public Modifier()
        {
            Conditions = new List<Condition>();
        }

        public List<Condition> Conditions { get; private set; }
    }

    /// <summary>The actions a modifier takes while its expression holds.</summary>
    public class Condition
    {
        public Condition()
        {
            ActionTypes = new List<ActionType>();
        }

        public string Expression { get; set; }
        public List<ActionType> ActionTypes { get; private set; }
    }

    public abstract class ActionType { }

    public enum TYPE_BLINKING { BR, WINBLK }

    public enum TYPE_COLORCHANGE { CM, WIN }

    public class Blinking : ActionType
    {
        public TYPE_BLINKING TypeBlinking { get; set; }
    }

    public class ColorChange : ActionType
    {
        public TYPE_COLORCHANGE ColorChangeType { get; set; }
    }

    public class ReplaceText : ActionType
    {
        public string Text { get; set; }
        public bool IsTreatAsText { get; set; }
    }

    public class Set : ActionType
    {
        public object To { get; set; }
    }
}
