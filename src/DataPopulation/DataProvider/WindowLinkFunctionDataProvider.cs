using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

using Welbetor.IA.iPCS.CENTUMVP.ENG.Graphic.GrEngineeringInfo.Common;
using Welbetor.IA.iPCS.CENTUMVP.HIS.FunctionProvider.Entities;
using Welbetor.IA.iPCS.Platform.View.Graphic.FunctionLink.Control.WindowLink;


namespace Welbetor.IA.iPCS.CENTUMVP.ENG.Graphic.GrEngineeringInfo.DataPopulation.DataProvider
{
    /// <summary>
    /// Concrete implementation for the FunctionLink data provider.  It is a concrete type of FunctionLinkCollectionDataProvider.
    /// This is responsible for providing the information about the window link function links that should be populated in a data file.
    /// </summary>
    class WindowLinkFunctionDataProvider : FunctionLinkCollectionDataProvider
    {
        #region Constructors

        /// <summary>
        /// constructor that will create an instance of WindowLinkFunctionDataProvider.
        /// </summary>
        public WindowLinkFunctionDataProvider()
            : base(null)
        {
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// this method will create the window link function data that is to be populated in the data file.
        /// </summary>
        /// <param name="component">the canvas component that has the function link to be populated in the data file.</param>
        /// <returns>the instance of list of Function provider entities populated with the data from the window link function link.</returns>
        public override IList<object> GetData(UIElement component)
        {
            // This provider is built with a null successor, so a component that is not a Canvas
            // always yields null.
            if (!this.ShouldHandle(component))
            {
                if (this.successor != null)
                {
                    return this.successor.GetData(component);
                }

                return null;
            }

            // Command sources are read from the source collection attached to the component rather
            // than from the element itself.
            GraphicFileCommandSourceCollection collection = GraphicFileCommandSourceCollection.GetSource(component);

            // A canvas without command sources yields null rather than an empty list.
            if (null == collection || collection.Count == 0)
            {
                return null;
            }

            string functionAndParameter;
            object functionProvider;

            IList<object> data = new List<object>();
            // Sources with no function string, or with no resolvable entity, are skipped. The
            // result keeps source order and may be empty.
            foreach (GraphicFileCommandSource source in collection)
            {
                functionAndParameter = FunctionLinkDataProviderHelper.GetFunctionAndParameterString(source);
                if (!string.IsNullOrEmpty(functionAndParameter))
                {
                    functionProvider = FunctionLinkDataProviderHelper.GetFunctionProviderEntity(functionAndParameter);

                    if (functionProvider != null)
                    {
                        data.Add(functionProvider);
                    }
                }
            }
            return data;
        }

        #endregion

        #region Protected Methods

        /// <summary>
        /// This method will verify if the data provider should handle the given component or not.
        /// </summary>
        /// <param name="component">the component that needs to evaluated to find if the window link function data provider should handle this request or not</param>
        /// <returns>this will return true only in case if the component is a Canvas, otherwise return false.</returns>
        protected override bool ShouldHandle(UIElement component)
        {
            // Every Canvas is handled, including canvases that carry no function links.
            if (component is Canvas)
            {
                return true;
            }

            return false;
        }
        #endregion
    }
}
