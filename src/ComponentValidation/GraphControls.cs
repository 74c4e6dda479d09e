/*
 * Validates graph controls as one link in the validator chain by checking the data links stored in
 * their GraphControlData. Components of other types go to the successor, and the end of the chain
 * returns true. A handled graph fails when it has no GraphControlData or when its link count does
 * not match its data-definition count. It also fails when any series data-definition Value link is
 * empty.
 */
using System.Collections.Generic;
using Welbetor.IA.iPCS.CENTUMVP.ENG.Graphic.GrEngineeringInfo.Common;
using Welbetor.IA.iPCS.CENTUMVP.ENG.Graphic.GrEngineeringInfo.Data;
using Welbetor.IA.iPCS.Platform.View.Graphic.Components.Controls.DomainControls;
using System.Text.RegularExpressions;

namespace Welbetor.IA.iPCS.CENTUMVP.ENG.Graphic.GrEngineeringInfo.ComponentValidation
{
    internal class GraphControls : ValidateComponent
    {
        static IList<string> handledControls;

        /// <summary>
        /// Matches property names such as SeriesCollection[0].DataDefinitionX.Value or
        /// SeriesCollection[1].DataDefinitionCollection[3].Value; only links whose names match are
        /// checked for a value.
        /// </summary>
        static string graphsPattern;

        static GraphControls()
        {
            handledControls = new List<string>();
            handledControls.Add(typeof(TwoDimensionGraph).FullName);
            handledControls.Add(typeof(StepGraph).FullName);
            handledControls.Add(typeof(LineSegmentGraph).FullName);
            handledControls.Add(typeof(BarGraph).FullName);
            handledControls.Add(typeof(UserDefinedLineSegmentGraph).FullName);
            handledControls.Add(typeof(RadarGraph).FullName);

            graphsPattern = @"^SeriesCollection\[\d+]\.DataDefinition(X|Y|Collection\[\d+])\.Value$";
        }

        public GraphControls(ValidateComponent successor)
            : base(successor)
        {
        }

        public override bool Validate(FileInfo fileInfo, uint componentID)
        {
            bool result = true;

            iPCSComponentInfo componentInfo = null;
            if (!fileInfo.ComponentsInfo.TryGetValue(componentID, out componentInfo))
            {
                Logger.Instance.Info(string.Format("Component ID:{0} -No info for the specified component id", componentID));
                return false;
            }

            if (!ShouldHandle(componentInfo.Type))
            {
                return Successor == null ? result : Successor.Validate(fileInfo, componentID);
            }

            ComponentSpecificData compData = null;
            if (!fileInfo.ComponentSpecificData.TryGetValue(componentID, out compData))
            {
                return false;
            }

            GraphControlData graphData = compData as GraphControlData;
            if (graphData == null)
            {
                return false;
            }

            // Each data definition must contribute a fixed number of links: with three definitions
            // the list must hold exactly three times NoOfDataLinkForDataDefinition entries, and an
            // empty list fails even when zero are expected.
            int count = graphData.DataDefinitionCount * GrEngineeringInfoConstants.NoOfDataLinkForDataDefinition;
            if (graphData.DataLinkDataList.Count == 0 ||
                graphData.DataLinkDataList.Count != count)
            {
                return false;
            }

            foreach (DataLinkData data in graphData.DataLinkDataList)
            {
                // Links with other property names are ignored whatever their value; the first
                // matching link with a null or empty value ends the loop with false.
                if (Regex.IsMatch(data.PropertyName, graphsPattern) && string.IsNullOrEmpty(data.Value))
                {
                    result = false;
                    break;
                }
            }

            return result;
        }

        public override bool ShouldHandle(string type)
        {
            return handledControls.Contains(type);
        }

    }
}
