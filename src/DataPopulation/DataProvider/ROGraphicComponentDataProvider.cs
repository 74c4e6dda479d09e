/*
 * Reads the unit name from a component whose runtime type has one fixed full name, as one link in
 * a chain of component-specific providers. The static constructor finds that type by assembly and
 * type name through Activator and caches its UnitName property by reflection. GetData then passes
 * any component it rejects to the successor, or returns an ROGraphicComponentData holding a
 * non-empty unit name.
 */
using System;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using Welbetor.IA.iPCS.CENTUMVP.ENG.Graphic.GrEngineeringInfo.Common;
using Welbetor.IA.iPCS.CENTUMVP.ENG.Graphic.GrEngineeringInfo.Data;

namespace Welbetor.IA.iPCS.CENTUMVP.ENG.Graphic.GrEngineeringInfo.DataPopulation.DataProvider
{
    /// <summary>
    /// Represents the ROGraphicComponentDataProvider
    /// </summary>
    class ROGraphicComponentDataProvider : ComponentSpecificDataProvider
    {
        /// <summary>
        /// ROGraphicComponent Name
        /// </summary>
        private const string ROGraphicComponentName = "Welbetor.IA.iPCS.CENTUMVP.HIS.Batch.ProductOverview.View.Graphic.GraphicComponent.ROGraphicComponent";

        /// <summary>
        /// ROGraphicComponent Assembly Name
        /// </summary>
        private const string ROGraphicComponentAssemblyName = "Welbetor.IA.iPCS.CENTUMVP.HIS.Batch.ProductOverview.View.Graphic";
     
        /// <summary>
        /// Prpperty Info of ROGraphicComponent
        /// </summary>
        private static PropertyInfo unitNamePropertyInfo;

        /// <summary>
        /// Static constructor
        /// </summary>        
        static ROGraphicComponentDataProvider()
        {
            try
            {
                // An instance is created only to obtain its Type; the object itself is discarded
                // after GetType.
                Type roGraphicComponentType = Activator.CreateInstance(ROGraphicComponentAssemblyName, ROGraphicComponentName).Unwrap().GetType();
                // Kept in a static field shared by all instances and read in GetData for each
                // handled component.
                unitNamePropertyInfo = roGraphicComponentType.GetProperty("UnitName");
            }
            catch (Exception ex)
            {
                Logger.Instance.Warn("Error in creating ROGraphicComponent instance.", ex);
                // Rethrowing from a static constructor makes the type initializer fail, so every
                // later use of this class throws TypeInitializationException.
                throw;
            }
        }
        
        /// <summary>
        /// Initializes a new instance of the class.
        /// </summary>
        public ROGraphicComponentDataProvider(ComponentSpecificDataProvider next)
            : base(next)
        {

        }

        /// <summary>
        /// Gets the data from ROGraphicComponent
        /// </summary>
        /// <param name="component">UIElement Instance</param>
        /// <returns>RODataLink Instance</returns>        
        public override ComponentSpecificData GetData(UIElement component)
        {
            // Rejected components go to the successor; with no successor, null ends the chain.
            if (!this.ShouldHandle(component))
            {
                if (this.successor != null)
                {
                    return this.successor.GetData(component);
                }

                return null;
            }

            // ShouldHandle has already checked that the component is a Control of the matching
            // type, so this cast is non-null.
            Control control = component as Control;
            object propertyValue = unitNamePropertyInfo.GetValue(control, null);
            if (null != propertyValue)
            {
                string unitName = propertyValue.ToString();
                // A null value and an empty string both give null, so a component without a unit
                // name yields no data.
                if (!string.IsNullOrEmpty(unitName))
                {
                    return new ROGraphicComponentData(unitName);
                }
            }

            return null;
        }
        
        /// <summary>
        /// Determines whether the class can handle the component passed
        /// </summary>
        /// <param name="component">UIElement Instance</param>
        /// <returns>True if is handled;false otherwise</returns>
        protected override bool ShouldHandle(UIElement component)
        {
            // A null component fails the Control check first, so GetType is never called on null.
            // The name match is exact, case-insensitive and culture-invariant, so a subclass of
            // that type has a different FullName and is rejected.
            if (null != component as Control && string.Compare(component.GetType().FullName, ROGraphicComponentName, true, System.Globalization.CultureInfo.InvariantCulture) == 0)
            {
                return true;
            }

            return false;
        }
    }
}
