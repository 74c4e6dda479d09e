using System.Windows;
using System.Windows.Input;
using Welbetor.IA.iPCS.CENTUMVP.ENG.Graphic.GrEngineeringInfo.Common;

namespace Welbetor.IA.iPCS.CENTUMVP.ENG.Graphic.GrEngineeringInfo.DataPopulation.DataProvider
{
    /// <summary>
    /// Represents the DataProvider for FunctionLinks
    /// </summary>
    internal class FunctionLinkDataProvider : DataProvider<UIElement, object>
    {
        /// <summary>
        /// Initializes a new instance of the FunctionLinkDataProvider class.
        /// </summary>
        /// <param name="successor">The successor instance</param>
        public FunctionLinkDataProvider(DataProvider<UIElement, object> successor) : base(successor)
        {

        }

        /// <summary>
        /// Gets the FunctionLink Data
        /// </summary>
        /// <param name="component">UIElement Instance</param>
        /// <returns>A valid instance if found;otherwise null</returns>        
        public override object GetData(UIElement component)
        {
            if (!this.ShouldHandle(component))
            {
                if (null != this.successor)
                {
                    return this.successor.GetData(component);
                }

                return null;
            }

            string functionAndParameter = FunctionLinkDataProviderHelper.GetFunctionAndParameterString(component);
            // A component that is a command source but has no function-link parameter produces
            // null and does not fall through to the successor.
            if (string.IsNullOrEmpty(functionAndParameter))
            {
                return null;
            }

            // The result is an entity object of the type named in the string, or null if it cannot
            // be built.
            return FunctionLinkDataProviderHelper.GetFunctionProviderEntity(functionAndParameter);
        }

        /// <summary>
        /// Determines whether the class can handle the component passed
        /// </summary>
        /// <param name="component">UIElement Instance</param>
        /// <returns>True if handled;false otherwise</returns>
        protected override bool ShouldHandle(UIElement component)
        {
            // Any non-null command source is accepted, so later links in the chain only see
            // non-command sources.
            if (null != component && null != (component as ICommandSource))
            {
                return true;
            }

            return false;
        }               
    }
}
