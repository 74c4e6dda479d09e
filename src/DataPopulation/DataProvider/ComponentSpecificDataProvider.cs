using System.Windows;
using Welbetor.IA.iPCS.CENTUMVP.ENG.Graphic.GrEngineeringInfo.Common;
using Welbetor.IA.iPCS.CENTUMVP.ENG.Graphic.GrEngineeringInfo.Data;
using Welbetor.IA.iPCS.CENTUMVP.ENG.Graphic.GrEngineeringInfo.Service;

namespace Welbetor.IA.iPCS.CENTUMVP.ENG.Graphic.GrEngineeringInfo.DataPopulation.DataProvider
{
    /// <summary>
    /// Class represents a Component Specific Data Provider
    /// </summary>
    internal abstract class ComponentSpecificDataProvider : DataProvider<UIElement, ComponentSpecificData>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ComponentSpecificDataProvider"/> class.
        /// </summary>
        /// <param name="successor">Sets successor for this instance</param>
        public ComponentSpecificDataProvider(DataProvider<UIElement, ComponentSpecificData> successor) : base(successor) 
        {

        }
    }
}
