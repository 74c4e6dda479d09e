/*
 * Checks process-data display controls and faceplate block buttons for a bound Value, as one link
 * in the validator chain. Validate looks up the component's type in ComponentsInfo. Components of
 * other types go to the successor, or get true when there is no successor. For a handled type it
 * reads the component's data links from FileInfo.DataLink and passes only when an entry named
 * Value has a non-empty value.
 */
namespace Welbetor.IA.iPCS.CENTUMVP.ENG.Graphic.GrEngineeringInfo.ComponentValidation
{
    using System.Collections.Generic;
    using System.Globalization;
    using Welbetor.IA.iPCS.CENTUMVP.ENG.Graphic.GrEngineeringInfo.Data;
    using Welbetor.IA.iPCS.CENTUMVP.HIS.Graphic.Components.Controls;
    using Welbetor.IA.iPCS.Platform.View.Graphic.Components.Controls.DomainControls;

    internal class DataControls : ValidateComponent
    {
        /// <summary>
        /// Full type names of the controls this validator handles, filled once by the static
        /// constructor; ShouldHandle checks membership in this list.
        /// </summary>
        static IList<string> handledControls;

        static DataControls()
        {
            handledControls = new List<string>();

            handledControls.Add(typeof(ProcessDataArrow).FullName);
            handledControls.Add(typeof(ProcessDataCircle).FullName);
            handledControls.Add(typeof(ProcessDataBar).FullName);
            handledControls.Add(typeof(ProcessDataCharacter).FullName);
            handledControls.Add(typeof(FaceplateBlockButton).FullName);
        }

        public DataControls(ValidateComponent successor)
            : base(successor)
        {
        }

        public override bool Validate(FileInfo fileInfo, uint componentID)
        {
            iPCSComponentInfo componentInfo = null;
            // A component missing from ComponentsInfo fails here in every validator of the chain,
            // and the ID is logged.
            if (!fileInfo.ComponentsInfo.TryGetValue(componentID, out componentInfo))
            {
                Logger.Instance.Info(string.Format("Component ID:{0} -No info for the specified component id", componentID));
                return false;
            }

            if (!ShouldHandle(componentInfo.Type))
            {
                return Successor == null ? true : Successor.Validate(fileInfo, componentID);
            }

            IList<DataLinkData> dataLinkData = null;

            // A handled control with no data-link entry at all counts as invalid.
            if (!fileInfo.DataLink.TryGetValue(componentID, out dataLinkData))
            {
                return false;
            }

            DataLinkData valueData = null;

            // Only the first entry named Value is used, and the comparison is case-sensitive, so
            // an entry named value would not count.
            foreach (DataLinkData data in dataLinkData)
            {
                if (string.Compare(data.PropertyName, "Value", false, CultureInfo.InvariantCulture) == 0)
                {
                    valueData = data;
                    break;
                }
            }

            if (valueData == null)
            {
                Logger.Instance.Info("Process Data controls has no Value parameter");
                return false;
            }

            // A Value entry whose value is null or empty fails.
            return !string.IsNullOrEmpty(valueData.Value);
        }

        public override bool ShouldHandle(string type)
        {
            return handledControls.Contains(type);
        }
    }
}
