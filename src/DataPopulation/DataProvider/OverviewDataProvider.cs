using System;
using System.Linq;
using System.Windows;

using Welbetor.IA.iPCS.CENTUMVP.ENG.Graphic.GrEngineeringInfo.Data;
using Welbetor.IA.iPCS.CENTUMVP.ENG.Graphic.GrEngineeringInfo.Common;

using OverviewControl = Welbetor.IA.iPCS.CENTUMVP.HIS.Graphic.Components.Controls.Overview;

namespace Welbetor.IA.iPCS.CENTUMVP.ENG.Graphic.GrEngineeringInfo.DataPopulation.DataProvider
{
    /// <summary>
    /// Concrete implementation for the Overview data provider.  It is a concrete type of ComponentSpecificDataProvider.
    /// This is responsible for providing the information about the Overview that should be populated in a data file.
    /// </summary>
    class OverviewDataProvider : ComponentSpecificDataProvider
    {
        #region Constructors

        /// <summary>
        /// constructor that will create an instance of OverviewDataProvider.
        /// </summary>
        /// <param name="next">the next component specific data provider in the chain to return the overview data.</param>
        public OverviewDataProvider(ComponentSpecificDataProvider next)
            : base(next)
        {
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// this method will create an instance of OverviewData that is to be populated in the data file.
        /// </summary>
        /// <param name="component">the overview component that needs to be populated in the data file.</param>
        /// <returns>the instance of ComponentSpecificData populated with the data from the overview.</returns>
        public override ComponentSpecificData GetData(UIElement component)
        {
            // Components that are not an Overview are passed down the chain. A null result means
            // no provider in the chain accepted the component.
            if (!this.ShouldHandle(component))
            {
                if (this.successor != null)
                {
                    return base.successor.GetData(component);
                }

                return null;
            }

            // This cast cannot yield null, because ShouldHandle has already confirmed the type.
            OverviewControl overzone = component as OverviewControl;

            //Check wether the overview is defined over a process or not
            //If not, then ignore
            if (string.IsNullOrEmpty(overzone.TargetName) && string.IsNullOrEmpty(overzone.SecondLineDisplay))
            {
                // An overview with neither a target name nor a second line display is not written
                // to the file at all.
                return null;
            }

            //Create OverviewData object from the Overview for population
            return new OverviewData(
                        overzone.Type, 
                        overzone.FirstLineDisplayType, 
                        overzone.TargetName, 
                        overzone.SecondLineDisplay, 
                        overzone.AlarmSpecificBlink);
        }

        #endregion

        #region Protected Methods

        /// <summary>
        /// This method will verify if the data provider should handle the given component or not.
        /// </summary>
        /// <param name="component">the component that needs to evaluated to find if the overview data provider should handle this request or not</param>
        /// <returns>this will return true only in case if the component is not null and component type is Overview, otherwise return false.</returns>
        protected override bool ShouldHandle(UIElement component)
        {
            // The type test alone already rejects null, so the separate null check does not change
            // the outcome.
            if (component != null && component is OverviewControl)
            {
                return true;
            }

            return false;
        }
        #endregion
    }
}
