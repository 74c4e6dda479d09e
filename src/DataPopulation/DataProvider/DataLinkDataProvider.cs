using System;
using System.Collections.Generic;
using System.Windows;
using Welbetor.IA.iPCS.CENTUMVP.ENG.Graphic.GrEngineeringInfo.Common;
using Welbetor.IA.iPCS.CENTUMVP.ENG.Graphic.GrEngineeringInfo.Data;
using Welbetor.IA.iPCS.CENTUMVP.HIS.Graphic.Components.Controls;
using Welbetor.IA.iPCS.Platform.View.Graphic.DataLink;
using Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.DataModel;
using Welbetor.IA.iPCS.Platform.View.Graphic.Components.Controls.DomainControls;


namespace Welbetor.IA.iPCS.CENTUMVP.ENG.Graphic.GrEngineeringInfo.DataPopulation.DataProvider
{
    /// <summary>
    /// Class represents a DataLink Data Provider
    /// </summary>
    internal class DataLinkDataProvider : DataProvider<UIElement, IList<DataLinkData>>
    {
        /// <summary>
        /// These types never yield data links through GetData. The graph types get their data links
        /// through GraphControlsDataProvider instead.
        /// </summary>
        private IList<Type> excludeComponentList;

        /// <summary>
        /// Initializes a new instance of the <see cref="DataLinkDataProvider"/> class.
        /// </summary>
        /// <param name="successor">Next data provider of type IList of DataLinkData</param>
        public DataLinkDataProvider(DataProvider<UIElement, IList<DataLinkData>> successor) : base(successor)
        {
            excludeComponentList = new List<Type>();
            excludeComponentList.Add(typeof(Overview));
            excludeComponentList.Add(typeof(TwoDimensionGraph));
            excludeComponentList.Add(typeof(StepGraph));
            excludeComponentList.Add(typeof(LineSegmentGraph));
            excludeComponentList.Add(typeof(BarGraph));
            excludeComponentList.Add(typeof(UserDefinedLineSegmentGraph));
            excludeComponentList.Add(typeof(RadarGraph));
        }

        /// <summary>
        /// Gets the dataLink data from the component
        /// </summary>
        /// <param name="component">A UIElement component</param>
        /// <returns>List of all DataLink Data in the component</returns>
        public override IList<DataLinkData> GetData(UIElement component)
        {
            // Null and excluded components go to the successor, or produce null when there is
            // none.
            if (!this.ShouldHandle(component))
            {
                if (null != this.successor)
                {
                    return this.successor.GetData(component);
                }

                return null;
            }

            return this.GetDataLinkDataList(component);
        }

        /// <summary>
        /// Determines whether the class can handle the component passed
        /// for the given component, the class can handle, provided the component is not excluded and its not null
        /// </summary>
        /// <param name="component">A UIElement component</param>
        /// <returns>True if can handle; false otherwise</returns>
        protected override bool ShouldHandle(UIElement component)
        {
            if (null != component && !ShouldExclude(component))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Gets the dataLInk data list from the component
        /// </summary>
        /// <param name="component">A UIElement component</param>
        /// <returns>List of all Datalink data in the component</returns>
        public IList<DataLinkData> GetDataLinkDataList(UIElement component)
        {
            // An empty list is returned, never null, when the component has no modifiers or no
            // links.
            IList<DataLinkData> dataLinkDataList = new List<DataLinkData>();
            DataLinkModifiers dataLinkModifiers = DataLinkComponent.GetDataLinkModifiers(component);
            if (null == dataLinkModifiers || 0 == dataLinkModifiers.Count)
            {
                return dataLinkDataList;
            }
            
            foreach (DataLinkModifier dataLinkModifier in dataLinkModifiers)
            {
                // Modifiers with no data links are skipped so that an empty or null list never
                // reaches the loop below.
                if (null == dataLinkModifier.DataLinks || 0 == dataLinkModifier.DataLinks.Count)
                {
                    continue;
                }

                this.GetDataFromDataLinkList(dataLinkModifier.DataLinks, dataLinkDataList);
            }

            return dataLinkDataList;
        }
       
        /// <summary>
        /// fill the DataLinkData List with the DataLinks of a particular dataLinkList
        /// </summary>
        /// <param name="dataLinkList">DataLinkList object containing list of dataLinks</param>
        /// <param name="dataLinkDataList">The List to populate with DataLinks</param>
        private void GetDataFromDataLinkList(DataLinkList dataLinkList, IList<DataLinkData> dataLinkDataList)
        {
            DataLinkData dataLinkData = null;
            foreach (DataLink dataLink in dataLinkList)
            {
                dataLinkData = PrepareDataLinkDataFromEachDataLink(dataLink);
                // Links that are neither simple nor advanced produce null and are left out of the
                // result.
                if (dataLinkData != null)
                {
                    dataLinkDataList.Add(dataLinkData);
                }
            }
        }

        /// <summary>
        /// Prepare DataLinkData object from give DataLink object.
        /// </summary>
        /// <param name="dataLink">Data link of type DataLink</param>
        /// <returns>DataLinkData based on the type of DataLink (AdvanceDataLinkData for AdvanceDataLink and DataLinkData for DataLink)</returns>
        private DataLinkData PrepareDataLinkDataFromEachDataLink(DataLink dataLink)
        {
            string propertyName =  dataLink.PropertyName;
            // A null link value is recorded as an empty string.
            string sourceProperty = null != dataLink.Value ? dataLink.Value.ToString() : string.Empty;
            AdvanceDataLink advanceDataLink = null;
            if (dataLink is SimpleDataLink)
            {
                return new DataLinkData(propertyName, sourceProperty);
            }
            else if ((advanceDataLink = dataLink as AdvanceDataLink) != null)
            {
                //handle for HighLimit and Low limit
                string lowExtent = "";
                // Only limits held as strings are reported; limits of any other type, including
                // null, become empty strings.
                if (advanceDataLink.LowLimit is string)
                {
                    lowExtent = string.Format("{0}", advanceDataLink.LowLimit);
                }
                string highExtent = "";
                if (advanceDataLink.HighLimit is string)
                {
                    highExtent = string.Format("{0}", advanceDataLink.HighLimit);
                }
                return new AdvanceDataLinkData(propertyName, sourceProperty, highExtent, lowExtent);
            }
            return null;
        }

        private bool ShouldExclude(UIElement component)
        {
            // Exact type match, so subclasses of excluded types are still handled.
            if (this.excludeComponentList.Contains(component.GetType()))
            {
                return true;
            }

            return false;
        }
    }
}
