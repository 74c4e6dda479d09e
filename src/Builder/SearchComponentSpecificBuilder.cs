using Welbetor.IA.iPCS.CENTUMVP.ENG.Graphic.GrEngineeringInfo.Common;
using Welbetor.IA.iPCS.CENTUMVP.ENG.Graphic.GrEngineeringInfo.Data;
using Welbetor.IA.iPCS.CENTUMVP.ENG.Graphic.GrEngineeringInfo.DataPopulation;
using Welbetor.IA.iPCS.CENTUMVP.ENG.Graphic.GrEngineeringInfo.DataPopulation.DataProvider;
using System.Windows;

namespace Welbetor.IA.iPCS.CENTUMVP.ENG.Graphic.GrEngineeringInfo.Builder
{
    /// <summary>
    /// Concrete implementation for the SearchComponentSpecificBuilder. It is a concrete type of IPartBuilder.
    /// This is responsible for creating the instance of SearchComponentSpecificData.
    /// </summary>
    class SearchComponentSpecificBuilder : IPartBuilder<UIElement, FileInfo>
    {
        /// <summary>
        /// Data provider instance for component specific data
        /// </summary>
        private ComponentSpecificDataProvider provider;

        #region Constructors

        /// <summary>
        /// constructor that will create an instance of SearchComponentSpecificBuilder.
        /// </summary>
        public SearchComponentSpecificBuilder()
        {
            //Initializing the ComponentSpecificDataProvider instances along with their successors
            this.provider =
                            new OverviewDataProvider(
                                    new DataPopulation.DataProvider.TrendDataProvider(
                                        new FaceplateDataProvider(
                                            new MessageDataProvider(
                                                new ViewDataProvider(
                                                    new GraphControlsDataProvider(
                                                        new ROGraphicComponentDataProvider(null)))))));
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// this method will create the task with a search componentspecific data instance.
        /// </summary>
        /// <param name="next">next task in the execution flow</param>
        /// <returns>this will return a task with SearchComponentSpecificData instance.</returns>
        public Task<UIElement, FileInfo> Build(Task<UIElement, FileInfo> next)
        {
            // In the chain built by the constructor, the first provider whose type check accepts a
            // component answers. Overview is tried first and the RO graphic provider last, and
            // null means no provider matched.
            return new SearchComponentSpecificData(next, this.provider);
        }
        #endregion
    }
}
