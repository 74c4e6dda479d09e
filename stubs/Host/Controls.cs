// Stand-in for the graphic builder's controls and function-link sources, which can't be had here:
// plain WPF (and Windows Forms) elements with the properties this library reads.
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Welbetor.IA.iPCS.CENTUMVP.HIS.Graphic.Components.Common;
using Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Data;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.FunctionLink.Control
{
    /// <summary>The command parameter of a function link, e.g. "type=callWindow;target=...;parameter=...".</summary>
    public class FunctionLinkControlCommandParameter
    {
        public string FunctionAndParameter { get; set; }
    }
}

namespace Welbetor.IA.iPCS.Platform.View.Graphic.FunctionLink.Control.WindowLink
{
    /// <summary>A function the window itself runs.</summary>
    public class GraphicFileCommandSource : FrameworkElement, ICommandSource
    {
        public ICommand Command { get; set; }
        public object CommandParameter { get; set; }
        public IInputElement CommandTarget { get; set; }
    }

    /// <summary>The functions of a window, attached to its canvas.</summary>
    public class GraphicFileCommandSourceCollection : List<GraphicFileCommandSource>
    {
        public static readonly DependencyProperty SourceProperty = DependencyProperty.RegisterAttached(
            "Source", typeof(GraphicFileCommandSourceCollection), typeof(GraphicFileCommandSourceCollection));

        public static GraphicFileCommandSourceCollection GetSource(UIElement element)
        {
            return (GraphicFileCommandSourceCollection)element.GetValue(SourceProperty);
        }

        public static void SetSource(UIElement element, GraphicFileCommandSourceCollection value)
        {
            element.SetValue(SourceProperty, value);
        }
    }
}

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Data
{
    /// <summary>A series of a graph and its data definitions.</summary>
    public class Series
    {
        public Series()
        {
            DataDefinitionCollection = new List<object>();
        }

        public List<object> DataDefinitionCollection { get; private set; }
    }
}

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Components.Controls.DomainControls
{
    public abstract class GraphControlBase : Control
    {
        protected GraphControlBase()
        {
            SeriesCollection = new List<Series>();
        }

        public List<Series> SeriesCollection { get; private set; }
    }

    /// <summary>A graph of X and Y data definitions per series.</summary>
    public class TwoDimensionGraph : GraphControlBase { }

    /// <summary>A graph whose series each hold their own data definitions.</summary>
    public abstract class MultiDataSetGraphControlBase : GraphControlBase { }

    public class StepGraph : MultiDataSetGraphControlBase { }
    public class LineSegmentGraph : MultiDataSetGraphControlBase { }
    public class BarGraph : MultiDataSetGraphControlBase { }
    public class UserDefinedLineSegmentGraph : MultiDataSetGraphControlBase { }
    public class RadarGraph : MultiDataSetGraphControlBase { }

    /// <summary>A button whose CommandParameter is a function link.</summary>
    public class PushButton : Button { }

    /// <summary>A bar of push buttons.</summary>
    public class SoftKey : Control
    {
        public SoftKey()
        {
            PushButtonCollections = new List<PushButton>();
        }

        public List<PushButton> PushButtonCollections { get; private set; }
    }
}

namespace Welbetor.IA.iPCS.CENTUMVP.HIS.Graphic.Components.Controls
{
    /// <summary>An overview zone: a process tag, area, plant group or element and a second line.</summary>
    public class Overview : Control
    {
        public TargetType Type { get; set; }
        public FirstLineDisplayType FirstLineDisplayType { get; set; }
        public string TargetName { get; set; }
        public string SecondLineDisplay { get; set; }
        public bool AlarmSpecificBlink { get; set; }
    }

    /// <summary>A view of another window.</summary>
    public class View : Control
    {
        public string ViewName { get; set; }
        public string DisplayCondition { get; set; }
    }

    public class ProcessDataArrow : Control { }
    public class ProcessDataCircle : Control { }
    public class ProcessDataBar : Control { }
    public class ProcessDataCharacter : Control { }
    public class FaceplateBlockButton : Button { }
}

namespace Welbetor.IA.iPCS.CENTUMVP.HIS.Legacy
{
    /// <summary>The faceplate of a tag (Windows Forms).</summary>
    public class Faceplate : System.Windows.Forms.UserControl
    {
        public string TagName { get; set; }
    }
}
