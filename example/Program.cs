/*
 * Builds a WPF canvas by hand with five components, each tagged with a component ID by Add, then
 * runs GraphicEngInfo.GetEngineeringInfo over it and writes each list of the returned Result to
 * the console. The components are a view of another window, an area overview, a process data
 * character whose data link reads $TAG.PV, a push button whose function link calls a window by
 * tag, and a generic-name component that binds $TAG to FIC100. The canvas is filled completely
 * before GetEngineeringInfo reads it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Welbetor.IA.iPCS.CENTUMVP.ENG.Graphic.GrEngineeringInfo;
using Welbetor.IA.iPCS.CENTUMVP.HIS.Graphic.Components.Common;
using Welbetor.IA.iPCS.CENTUMVP.HIS.Graphic.Components.Controls;
using Welbetor.IA.iPCS.Platform.View.Graphic.Common;
using Welbetor.IA.iPCS.Platform.View.Graphic.Components.Controls.DomainControls;
using Welbetor.IA.iPCS.Platform.View.Graphic.DataLink;
using Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.DataModel;
using Welbetor.IA.iPCS.Platform.View.Graphic.FunctionLink.Control;
using Welbetor.IA.iPCS.Platform.View.Graphic.GenericName;

namespace GrEngineeringInfo.Example
{
    /// <summary>
    /// Does the graphic builder's part: builds the canvas of one window, asks for its engineering
    /// information and prints it.
    /// </summary>
    internal static class Program
    {
        /// <summary>
        /// WPF elements such as Canvas and the controls can only be created on a single-threaded
        /// apartment thread, so Main needs this attribute.
        /// </summary>
        [STAThread]
        private static void Main()
        {
            var canvas = new Canvas();
            Add(canvas, 1, new View { ViewName = "GR0002" });
            Add(canvas, 2, new Overview { Type = TargetType.Area, TargetName = "AREA01" });

            var processData = new ProcessDataCharacter();
            // The data link set just below writes its expression with $TAG, the generic name
            // declared here, in place of a tag.
            GenericNameComponent.SetGenericName(processData, new GenericName { GenericNames = "$TAG" });
            DataLinkComponent.SetDataLinkModifiers(processData, new DataLinkModifiers
            {
                new DataLinkModifier { DataLinks = new DataLinkList { new SimpleDataLink { PropertyName = "Value", Value = "$TAG.PV" } } }
            });
            Add(canvas, 3, processData);

            // The function link is key=value pairs separated by ';': a callWindow function with
            // target SummaryDetailsByTag and TIC200 as its parameter.
            Add(canvas, 4, new PushButton
            {
                CommandParameter = new FunctionLinkControlCommandParameter { FunctionAndParameter = "type=callWindow;target=SummaryDetailsByTag;parameter=TIC200" }
            });

            var genericNames = new GenericNameComponent();
            // Binding set 1 gives $TAG the value FIC100.
            var bindings = new BindingSet { SetNumber = 1 };
            bindings.Bindings.Add(new GNBinding { GenericName = "$TAG", Value = "FIC100" });
            var windowGenericName = new GenericName { GenericNames = "$TAG" };
            windowGenericName.BindingSets.Add(bindings);
            GenericNameComponent.SetGenericName(genericNames, windowGenericName);
            Add(canvas, 5, genericNames);

            Result result = new GraphicEngInfo().GetEngineeringInfo(canvas);

            Print("Tag names", result.TagNames);
            Print("Window names", result.WindowNames);
            Print("Generic names", result.GenericNames);
            Print("Data items", result.DataItems);
            Print("Modifiers", result.Modifiers);
            Print("Total modifiers", result.TotalModifiers);
            // Each invalid item prints as its type name and name joined by a space.
            Print("Invalid items", result.InvalidItems.Select(item => item.TypeName + " " + item.Name));
        }

        private static void Add(Canvas canvas, uint componentID, UIElement component)
        {
            // Main passes the IDs 1 to 5, one per component.
            CommonProperties.SetComponentID(component, componentID);
            canvas.Children.Add(component);
        }

        private static void Print(string title, IEnumerable<string> names)
        {
            // For an empty list, string.Join gives an empty string, so only the title and colon
            // are printed.
            Console.WriteLine(title + ": " + string.Join(", ", names));
        }
    }
}
