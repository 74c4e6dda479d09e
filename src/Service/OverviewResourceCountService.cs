namespace Welbetor.IA.iPCS.CENTUMVP.ENG.Graphic.GrEngineeringInfo.Service
{
    using System.Collections.Generic;
    using Welbetor.IA.iPCS.CENTUMVP.ENG.Graphic.GrEngineeringInfo.Common;
    using Welbetor.IA.iPCS.CENTUMVP.ENG.Graphic.GrEngineeringInfo.Data;
    using Welbetor.IA.iPCS.CENTUMVP.HIS.Graphic.Components.Common;
    using Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.Component;
    using Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.DataModel;

    internal class OverviewResourceCountService : ComponentSpecificResourceCountService,
                                                  ISingleGNService<ComponentSpecificData>,
                                                  IColorBlinkDataItemsService<ComponentSpecificData>,
                                                  IMultipleGNService<ComponentSpecificData>
    {
        /// <summary>
        /// GetDataItems returns DataItem for OverviewData
        /// </summary>
        /// <param name="data">component which is souce here.</param>
        /// <returns>DataItem as IList of string</returns>
        public override IList<string> GetDataItems(ComponentSpecificData data)
        {
            List<string> dataItems = new List<string>();
            // Assumes data is OverviewData; any other type makes overviewData null and the switch
            // throws.
            OverviewData overviewData = data as OverviewData;
            switch (overviewData.TargetType)
            {
                // Only Process and Element targets show a second line that can reference data
                // items.
                case TargetType.Process:
                case TargetType.Element:
                    this.GetDataItemsFromSecondLineDisplayData(overviewData.SecondLineDisplay, dataItems);
                    break;
            }

            return dataItems;
        }

        /// <summary>
        /// GetTagNames returns Tag for OverviewData
        /// </summary>
        /// <param name="data">component which is souce here.</param>
        /// <returns>Tag as IList of string</returns>
        public override IList<string> GetTagNames(ComponentSpecificData data)
        {
            IList<string> tag = new List<string>();
            OverviewData overviewData = data as OverviewData;
            switch (overviewData.TargetType)
            {
                // Process is left out: its target name is a window name, not a tag.
                case TargetType.Area:
                case TargetType.Plantgroup:
                case TargetType.Element:
                    tag.Add(overviewData.TargetName);
                    break;
            }

            return tag;
        }

        /// <summary>
        /// GetWindowNames returns WindowName for OverviewData
        /// </summary>
        /// <param name="data">component which is souce here.</param>
        /// <returns>WindowName as IList of string</returns>
        public override IList<string> GetWindowNames(ComponentSpecificData data)
        {
            IList<string> windowName = new List<string>();
            OverviewData overviewData = data as OverviewData;
            switch (overviewData.TargetType)
            {
                case TargetType.Process:
                    windowName.Add(overviewData.TargetName);
                    break;
            }

            return windowName;
        }

        /// <summary>
        /// GetSingleGenericNames method is to get all single generic names which are used in overview object.
        /// </summary>
        /// <param name="data">The component specific data.</param>
        /// <returns>
        /// SingleGenericData IList as string
        /// </returns>
        public IList<string> GetSingleGenericNames(ComponentSpecificData data)
        {
           return GNReplacer.GetSingleGenericNames(GetExpressionsFromOverview(data));
        }

        private List<string> GetExpressionsFromOverview(ComponentSpecificData data)
        {
            List<string> dataItemsString = new List<string>();
            OverviewData overviewData = data as OverviewData;
            switch (overviewData.TargetType)
            {
                case TargetType.Process:
                case TargetType.Element:
                    // Empty second lines are dropped so the generic-name services get no blanks.
                    if (!string.IsNullOrEmpty(overviewData.SecondLineDisplay))
                    {
                        dataItemsString.Add(overviewData.SecondLineDisplay);
                    }

                    break;
            }

            return dataItemsString;
        }

        /// <summary>
        /// This method reads datamodel properties for Overview component to get DataItems.
        /// </summary>
        /// <param name="overviewData">OverviewData object</param>
        /// <param name="dataItems">DataItems list</param>
        private void GetDataItemsForOverview(OverviewData overviewData, IList<string> dataItems)
        {
            // With no tag, no items are added at all.
            if (!HISComponentsHelper.IsTagEmptyOrNull(overviewData.TargetName))
            {
                string tag = overviewData.TargetName;
                // Each tag yields four fixed items, plus a blink item only when AlarmSpecificBlink
                // is set, e.g. "TIC1" gives four or five entries.
                dataItems.Add(tag + GrEngineeringInfoConstants.DummyDataItem);
                dataItems.Add(tag + GrEngineeringInfoConstants.ModeDataItem);
                dataItems.Add(tag + GrEngineeringInfoConstants.AlarmDataItem);
                dataItems.Add(tag + GrEngineeringInfoConstants.ColorChangeDataItem);
                if (overviewData.AlarmSpecificBlink)
                {
                    dataItems.Add(tag + GrEngineeringInfoConstants.BlinkDataItem);
                }
            }
        }

        /// <summary>
        /// This method reads datamodel properties for OverviewSecondLineDisplay component to get DataItems.
        /// </summary>
        /// <param name="secondLineDisplay">SecondLineData object</param>
        /// <param name="dataItems">DataItems list</param>
        private void GetDataItemsFromSecondLineDisplayData(string secondLineDisplay, List<string> dataItems)
        {
            //// get data items which are defined in second line text.
            DataItemServiceHelper.RetrieveDataItems(secondLineDisplay, dataItems, true);
        }

        /// <summary>
        /// Get GetColorBlinkDataItems method.
        /// </summary>
        /// <param name="data">The component specific data.</param>
        /// <returns>
        /// colorDataItems as string
        /// </returns>
        public IList<string> GetColorBlinkDataItems(ComponentSpecificData data)
        {
            List<string> colorDataItems = new List<string>();
            OverviewData overviewData = data as OverviewData;
            switch (overviewData.TargetType)
            {
                // All four target types get the tag-based colour and blink items; other types add
                // nothing.
                case TargetType.Process:
                case TargetType.Area:
                case TargetType.Plantgroup:
                case TargetType.Element:
                    this.GetDataItemsForOverview(overviewData, colorDataItems);
                    break;
                default:
                    break;
            }

            return colorDataItems;
        }

        /// <summary>
        /// get Multiple Generic Names from source Overview
        /// </summary>
        /// <param name="data">component specific entity which is souce here.</param>
        ///  <returns>Unique  List of Multiple Generic naes.</returns>
        public IList<string> GetMultipleGenericNames(ComponentSpecificData data)
        {
            return MultipleGNService.GetMultipleGenericNames(this.GetExpressionsFromOverview(data));
        }
    }
}
