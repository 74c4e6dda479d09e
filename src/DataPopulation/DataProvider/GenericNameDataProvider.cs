using System.Windows;
using Welbetor.IA.iPCS.CENTUMVP.ENG.Graphic.GrEngineeringInfo.Common;
using Welbetor.IA.iPCS.Platform.View.Graphic.Common;
using Welbetor.IA.iPCS.Platform.View.Graphic.GenericName;

namespace Welbetor.IA.iPCS.CENTUMVP.ENG.Graphic.GrEngineeringInfo.DataPopulation.DataProvider
{
    /// <summary>
    /// Represents the DataProvider for GenericNames
    /// </summary>
    internal class GenericNameDataProvider : DataProvider<UIElement, GenericName>
    {
        /// <summary>
        /// Initializes a new instance of the GenericNameDataProvider class.
        /// </summary>
        /// <param name="successor">The successor instance</param>
        public GenericNameDataProvider(DataProvider<UIElement, GenericName> successor) : base(successor)
        {

        }

        /// <summary>
        /// Gets the GenericName Data
        /// </summary>
        /// <param name="component">UIElement Instance</param>
        /// <returns>A valid instance if found;otherwise null</returns>        
        public override GenericName GetData(UIElement component)
        {
            // Every non-null component is handled here, so the successor is only reached for null.
            if (!this.ShouldHandle(component))
            {
                if (null != this.successor)
                {
                    return this.successor.GetData(component);
                }

                return null;
            }

            GenericName genericName = GenericNameComponent.GetGenericName(component);
            // A generic name whose GenericNames text is empty counts as absent.
            if (null == genericName || string.IsNullOrEmpty(genericName.GenericNames))
            {
                return null;
            }

            return genericName;
        }

        /// <summary>
        /// Determines whether the class can handle the component passed
        /// </summary>
        /// <param name="component">UIElement Instance</param>
        /// <returns>True if handled;false otherwise</returns>
        protected override bool ShouldHandle(UIElement component)
        {
            if (null != component)
            {
                return true;
            }

            return false;
        }               
    }
}
