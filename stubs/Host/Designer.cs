// Stand-in for the graphic builder's designer types, which can't be had here: the component ID and
// name of a component, the markers of components the walk skips, the iterator over a window's
// components and the builder's message exception.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using System.Windows;
using System.Windows.Forms.Integration;
using Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer.ComponentIterator;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Common
{
    public static class CommonProperties
    {
        public static readonly DependencyProperty ComponentIDProperty = DependencyProperty.RegisterAttached(
            "ComponentID", typeof(uint), typeof(CommonProperties), new PropertyMetadata(0u));

        public static uint GetComponentID(DependencyObject element)
        {
            return (uint)element.GetValue(ComponentIDProperty);
        }

        public static void SetComponentID(DependencyObject element, uint value)
        {
            element.SetValue(ComponentIDProperty, value);
        }
    }
}

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer
{
    /// <summary>A component that hosts a Windows Forms control.</summary>
    public interface IWindowsFormsHost
    {
        System.Windows.Forms.Control Control { get; }
    }

    /// <summary>The builder's element for a Windows Forms control.</summary>
    public class WindowsFormsComponentHost : WindowsFormsHost, IWindowsFormsHost
    {
        public System.Windows.Forms.Control Control { get { return Child; } }
    }
}

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer.Component
{
    public static class ComponentProperties
    {
        public static readonly DependencyProperty NameProperty = DependencyProperty.RegisterAttached(
            "Name", typeof(string), typeof(ComponentProperties));
    }

    /// <summary>A grid line of the drawing area.</summary>
    public class GridLine : FrameworkElement { }
}

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer.Core
{
    /// <summary>A component that is not drawn.</summary>
    public interface INonVisualComponent { }

    /// <summary>A group of components.</summary>
    public interface IGroup { }

    public static class ZIndexDefinitions
    {
        public const int TracingLayerZIndexLowerBound = 1000000;
        public const int TracingLayerZIndexUpperBound = 1999999;
    }
}

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer.ComponentIterator
{
    public interface IComponentIterator
    {
        IEnumerable<UIElement> AllChildren { get; }
    }

    public static class ComponentIteratorFactory
    {
        public static T CreateIterator<T>(UIElement root) where T : class, IComponentIterator
        {
            return new LogicalTreeIterator(root) as T;
        }

        /// <summary>Yields every element below the root in its logical tree.</summary>
        private sealed class LogicalTreeIterator : IComponentIterator
        {
            private readonly UIElement root;

            public LogicalTreeIterator(UIElement root)
            {
                this.root = root;
            }

            public IEnumerable<UIElement> AllChildren
            {
                get
                {
                    var children = new List<UIElement>();
                    Collect(root, children);
                    return children;
                }
            }

            private static void Collect(DependencyObject parent, List<UIElement> children)
            {
                foreach (UIElement child in LogicalTreeHelper.GetChildren(parent).OfType<UIElement>())
                {
                    children.Add(child);
                    Collect(child, children);
                }
            }
        }
    }
}

namespace Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Module.Message
{
    [Serializable]
    public class MessageGeneratorException : Exception
    {
        public MessageGeneratorException() { }
        public MessageGeneratorException(string message) : base(message) { }
        public MessageGeneratorException(string message, Exception innerException) : base(message, innerException) { }
        protected MessageGeneratorException(SerializationInfo info, StreamingContext context) : base(info, context) { }
    }
}
