/*
 * Validates Overview controls in the validator chain by requiring an OverviewData entry with a
 * non-empty TargetName. Other component types go to the successor, and the end of the chain
 * returns true. A missing component-info entry, a missing component-specific entry, or data of
 * another type all fail.
 */
namespace Welbetor.IA.iPCS.CENTUMVP.ENG.Graphic.GrEngineeringInfo.ComponentValidation
{
    using System.Globalization;
    using Welbetor.IA.iPCS.CENTUMVP.ENG.Graphic.GrEngineeringInfo.Data;
    using Welbetor.IA.iPCS.CENTUMVP.HIS.Graphic.Components.Controls;

    internal class OverviewValidator : ValidateComponent
    {
        /// <summary>
        /// Full type name of the Overview control, set once by the static constructor.
        /// </summary>
        static string overviewControl;

        static OverviewValidator()
        {
            overviewControl = typeof(Overview).FullName;
        }

        public OverviewValidator(ValidateComponent successor)
            : base(successor)
        {
        }

        public override bool Validate(FileInfo fileInfo, uint componentID)
        {
            iPCSComponentInfo componentInfo = null;
            if (!fileInfo.ComponentsInfo.TryGetValue(componentID, out componentInfo))
            {
                Logger.Instance.Info(string.Format("Component ID:{0} -No info for the specified component id", componentID));
                return false;
            }

            if (!ShouldHandle(componentInfo.Type))
            {
                return Successor == null ? true : Successor.Validate(fileInfo, componentID);
            }

            ComponentSpecificData compData = null;
            if (!fileInfo.ComponentSpecificData.TryGetValue(componentID, out compData))
            {
                return false;
            }

            OverviewData data = compData as OverviewData;
            if (data == null)
            {
                return false;
            }

            return !string.IsNullOrEmpty(data.TargetName);
        }

        public override bool ShouldHandle(string type)
        {
            // Case-sensitive comparison of the full type name; any other string, including one
            // that differs only in case, is not handled.
            if (string.Compare(type, overviewControl,
                        false,
                        CultureInfo.InvariantCulture) != 0)
            {
                return false;
            }

            return true;
        }
    }
}
