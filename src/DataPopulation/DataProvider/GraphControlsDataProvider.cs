using System;
using System.Collections.Generic;
using System.Windows;
using Welbetor.IA.iPCS.CENTUMVP.ENG.Graphic.GrEngineeringInfo.Common;
using Welbetor.IA.iPCS.CENTUMVP.ENG.Graphic.GrEngineeringInfo.Data;
using Welbetor.IA.iPCS.Platform.View.Graphic.Components.Controls.DomainControls;
using Welbetor.IA.iPCS.Platform.View.Graphic.Components.Common.Data;

namespace Welbetor.IA.iPCS.CENTUMVP.ENG.Graphic.GrEngineeringInfo.DataPopulation.DataProvider
{
    /// <summary>
    /// Class represents a Component Specific Data Provider for Graph Controls
    /// </summary>
    internal class GraphControlsDataProvider : ComponentSpecificDataProvider
    {
        private IList<Type> supportedComponentList;

        /// <summary> 
        /// Constructor
        /// </summary>
        /// <param name="next">Next component specific data provider</param>
        public GraphControlsDataProvider(ComponentSpecificDataProvider next)
            : base(next)
        {
            // The match is on the exact runtime type, so subclasses of these graphs are not
            // handled here and pass to the successor.
            supportedComponentList = new List<Type>();
            supportedComponentList.Add(typeof(TwoDimensionGraph));
            supportedComponentList.Add(typeof(StepGraph));
            supportedComponentList.Add(typeof(LineSegmentGraph));
            supportedComponentList.Add(typeof(BarGraph));
            supportedComponentList.Add(typeof(UserDefinedLineSegmentGraph));
            supportedComponentList.Add(typeof(RadarGraph));
        }

        /// <summary>
        ///  Returns Graph control ComponentSpecificData for given element.
        /// </summary>
        /// <param name="component">Component of type UIElement</param>
        /// <returns>Returns ComponentSpecificData populated with Datalink information and Data definitions count /// for BarGraph, RadarGraph, StepGraph, LineSegmentGraph, UserDefinedLineSegmentGraph and TwoDimensional graph.
        /// If component is not of above type,
        ///  returns null if no successor in the chain.
        ///  else calls successor's GetData method.</returns>
        public override ComponentSpecificData GetData(UIElement component)
        {
            // Chain of responsibility: unsupported components go to the next provider, and null
            // marks the end of the chain.
            if (!ShouldHandle(component))
            {
                if (this.successor != null)
                {
                    return this.successor.GetData(component);
                }

                return null;
            }

            // A standalone DataLinkDataProvider with no successor is used, and GetDataLinkDataList
            // is called directly because DataLinkDataProvider.GetData excludes these same graph
            // types.
            DataLinkDataProvider dataLinkDataProvider = new DataLinkDataProvider(null);
            IList<DataLinkData> dataLinkDataList = dataLinkDataProvider.GetDataLinkDataList(component);
            int dataDefinitionCount = GetDataDefinitionCount(component);
            return new GraphControlData(dataLinkDataList, dataDefinitionCount);
        }

        /// <summary>
        /// Determines whether the component handle by this or next successor
        /// </summary>
        /// <param name="component">component of type UIElement</param>
        /// <returns>Return true if component is matched with BarGraph, RadarGraph, StepGraph, LineSegmentGraph, UserDefinedLineSegmentGraph, TwoDimensional graph. else false</returns>
        protected override bool ShouldHandle(UIElement component)
        {
            if (this.supportedComponentList.Contains(component.GetType()))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Returns the number of Data Definitions for a TwoDimensional graph, StepGraph, LineSegmentGraph, BarGraph and UserDefinedLineSegmentGraph component
        /// </summary>
        /// <param name="component">Component of type UIElement</param> 
        /// <returns>Returns number of datadefinition for BarGraph, RadarGraph, StepGraph, LineSegmentGraph and UserDefinedLineSegmentGraph and TwoDimensional graph</returns>
        private int GetDataDefinitionCount(UIElement component)
        {
            int dataDefinitionCount = 0;

            TwoDimensionGraph twoDimensionGraph;
            if (null != (twoDimensionGraph = component as TwoDimensionGraph))
            {
                // A two-dimension graph contributes a fixed number of data definitions per series;
                // for example, 3 series with a constant of 2 give 6.
                dataDefinitionCount += twoDimensionGraph.SeriesCollection.Count * GrEngineeringInfoConstants.TwoDimensionGraphDataDefinitionCount;
            }
            else
            {
                // Other graphs derived from MultiDataSetGraphControlBase sum the actual definition
                // counts of each series; for example, series with 2 and 4 definitions give 6.
                MultiDataSetGraphControlBase multiDataSetGraphControl;
                if (null != (multiDataSetGraphControl = component as MultiDataSetGraphControlBase))
                {
                    foreach (Series series in multiDataSetGraphControl.SeriesCollection)
                    {
                        dataDefinitionCount += series.DataDefinitionCollection.Count;
                    }
                }
            }

            // Zero is returned when the graph has no series.
            return dataDefinitionCount;
        }
    }
}
