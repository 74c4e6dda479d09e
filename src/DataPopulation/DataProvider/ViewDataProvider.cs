using System.Linq;
using System.Windows;
using Welbetor.IA.iPCS.CENTUMVP.ENG.Graphic.GrEngineeringInfo.Data;
using Welbetor.IA.iPCS.CENTUMVP.ENG.Graphic.GrEngineeringInfo.Common;

using ViewControl = Welbetor.IA.iPCS.CENTUMVP.HIS.Graphic.Components.Controls.View;

namespace Welbetor.IA.iPCS.CENTUMVP.ENG.Graphic.GrEngineeringInfo.DataPopulation.DataProvider
{
    /// <summary>
    /// Concrete implementation for the View data provider.  It is a concrete type of ComponentSpecificDataProvider.
    /// This is responsible for providing the information about the View that should be populated in a data file.
    /// </summary>
    class ViewDataProvider : ComponentSpecificDataProvider
    {
        #region Constructors

        /// <summary>
        /// constructor that will create an instance of ViewDataProvider.
        /// </summary>
        /// <param name="next">the next component specific data provider in the chain to return the view data.</param>
        public ViewDataProvider(ComponentSpecificDataProvider next)
            : base(next)
        {
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// this method will create an instance of ViewData that is to be populated in the data file.
        /// </summary>
        /// <param name="component">the View component that needs to be populated in the data file.</param>
        /// <returns>the instance of ComponentSpecificData populated with the data from the View.</returns>
        public override ComponentSpecificData GetData(UIElement component)
        {
            // Components that are not a View are passed down the chain.
            if (!this.ShouldHandle(component))
            {
                if (this.successor != null)
                {
                    return this.successor.GetData(component);
                }

                return null;
            }

            // The cast is guaranteed to succeed after ShouldHandle.
            ViewControl view = component as ViewControl;

            //Check wether the View is defined over a name/condition display or not
            //If not, then ignore
            if (string.IsNullOrEmpty(view.ViewName) && string.IsNullOrEmpty(view.DisplayCondition))
            {
                // A view with neither a view name nor a display condition is not exported.
                return null;
            }

            //Create ViewData object from the View for population
            return new ViewData(view.ViewName, view.DisplayCondition);
        }


        #endregion

        #region Protected Methods

        /// <summary>
        /// This method will verify if the data provider should handle the given component or not.
        /// </summary>
        /// <param name="component">the component that needs to evaluated to find if the view data provider should handle this request or not</param>
        /// <returns>this will return true only in case if the component is not null and component type is View, otherwise return false.</returns>
        protected override bool ShouldHandle(UIElement component)
        {
            // The type test alone already rejects null.
            if (component != null && component is ViewControl)
            {
                return true;
            }

            return false;
        }
        #endregion
    }
}
