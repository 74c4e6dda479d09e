using System.Windows;
using Welbetor.IA.iPCS.CENTUMVP.ENG.Graphic.GrEngineeringInfo.Common;
using Welbetor.IA.iPCS.CENTUMVP.ENG.Graphic.GrEngineeringInfo.Data;
using Welbetor.IA.iPCS.CENTUMVP.HIS.Legacy;
using Welbetor.IA.iPCS.Platform.View.Graphic.Common;
using Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Designer;

namespace Welbetor.IA.iPCS.CENTUMVP.ENG.Graphic.GrEngineeringInfo.DataPopulation.DataProvider
{
    /// <summary>
    /// Class represents a Faceplate Data Provider
    /// </summary>
    internal class FaceplateDataProvider : ComponentSpecificDataProvider
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="FaceplateDataProvider"/> class.
        /// </summary>
        /// <param name="next">ComponentSpecificDataProvider instance</param>
        public FaceplateDataProvider(ComponentSpecificDataProvider next) : base(next) 
        {

        }

        /// <summary>
        /// Gets the Faceplate Data
        /// </summary>
        /// <param name="component">UI Element component</param>
        /// <returns>ComponentSpecificData instance containing the Faceplate Data(PV Tag)</returns>
        public override ComponentSpecificData GetData(UIElement component)
        {
            // Components that are not faceplates pass to the successor, which ends in null.
            if (!this.ShouldHandle(component))
            {
                if (null != this.successor)
                {
                    return this.successor.GetData(component);
                }

                return null;
            }

            IWindowsFormsHost windowsFormsHost = component as IWindowsFormsHost;
            // ShouldHandle has already checked the host and its Faceplate control, so neither cast
            // can yield null here.
            Faceplate faceplateComponent = windowsFormsHost.Control as Faceplate;
            // A faceplate with no tag produces no data, and the successor is not asked.
            if (string.IsNullOrEmpty(faceplateComponent.TagName))
            {
                return null;
            }

            return new FaceplateData(faceplateComponent.TagName);
        }

        /// <summary>
        /// Determines whether the class can handle the component passed
        /// for the given component, the class can handle, provided its not null and the control present in the componrnt is of faceplate
        /// </summary>
        /// <param name="component">UI Element component</param>
        /// <returns>True if can handle; false otherwise</returns>
        protected override bool ShouldHandle(UIElement component)
        {
            if (null != component)
            {
                IWindowsFormsHost windowsFormsHost;
                // Only Windows Forms hosts whose hosted control is a Faceplate are handled.
                if (null != (windowsFormsHost = component as IWindowsFormsHost) && windowsFormsHost.Control as Faceplate != null)
                {
                    return true;
                }
            }
            return false;
        }
    }
}
