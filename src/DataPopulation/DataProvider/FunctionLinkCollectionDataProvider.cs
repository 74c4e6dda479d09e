/*
 * Serves as an abstract base for providers that take a UIElement and yield a list of objects; its
 * constructor only hands the successor to the base class, adding no lookup logic.
 */
using System.Collections.Generic;
using System.Windows;
using Welbetor.IA.iPCS.CENTUMVP.ENG.Graphic.GrEngineeringInfo.Common;

namespace Welbetor.IA.iPCS.CENTUMVP.ENG.Graphic.GrEngineeringInfo.DataPopulation.DataProvider
{
    /// <summary>
    /// Class represents a FunctionLinkCollectionDataProvider of DataProvider
    /// </summary>
    internal abstract class FunctionLinkCollectionDataProvider : DataProvider<UIElement, IList<object>>
    {
        public FunctionLinkCollectionDataProvider(DataProvider<UIElement, IList<object>> successor) : base(successor) 
        {

        }
    }
}
