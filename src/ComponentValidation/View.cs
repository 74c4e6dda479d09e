/*
 * Validates view controls in the validator chain by requiring a ViewData entry with a non-empty
 * ViewName. Other component types go to the successor, and the end of the chain returns true.
 * Missing component info, a missing component-specific entry, or data of another type all fail.
 */
using System.Globalization;
using Welbetor.IA.iPCS.CENTUMVP.ENG.Graphic.GrEngineeringInfo.Data;
using Welbetor.IA.iPCS.CENTUMVP.HIS.Graphic.Components.Controls;

namespace Welbetor.IA.iPCS.CENTUMVP.ENG.Graphic.GrEngineeringInfo.ComponentValidation
{
    internal class View : ValidateComponent
    {
        static string controlName;

        static View()
        {
            // The control type is written with its namespace because inside this class the bare
            // name View refers to this validator itself.
            controlName = typeof(HIS.Graphic.Components.Controls.View).FullName;
        }

        public View(ValidateComponent successor)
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

            ViewData data = compData as ViewData;
            if (data == null)
            {
                return false;
            }

            return !string.IsNullOrEmpty(data.ViewName);
        }

        public override bool ShouldHandle(string type)
        {
            // Case-sensitive match against the full control type name.
            if (string.Compare(type, controlName,
                        false,
                        CultureInfo.InvariantCulture) != 0)
            {
                return false;
            }

            return true;
        }
        
    }
}
