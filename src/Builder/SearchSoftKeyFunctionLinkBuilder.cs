using System.Windows;

using Welbetor.IA.iPCS.CENTUMVP.ENG.Graphic.GrEngineeringInfo.Common;
using Welbetor.IA.iPCS.CENTUMVP.ENG.Graphic.GrEngineeringInfo.Data;
using Welbetor.IA.iPCS.CENTUMVP.ENG.Graphic.GrEngineeringInfo.DataPopulation;
using Welbetor.IA.iPCS.CENTUMVP.ENG.Graphic.GrEngineeringInfo.DataPopulation.DataProvider;


namespace Welbetor.IA.iPCS.CENTUMVP.ENG.Graphic.GrEngineeringInfo.Builder
{
    /// <summary>
    /// Concrete implementation for the SearchSoftKeyFunctionLinkBuilder. It is a concrete type of IPartBuilder.
    /// This is responsible for creating the instance of SearchSoftKeyFunctionLink.
    /// </summary>
    class SearchSoftKeyFunctionLinkBuilder : IPartBuilder<UIElement, FileInfo>
    {
        /// <summary>
        /// Data provider instance for FunctionLink Data
        /// </summary>
        private SoftKeyFunctionLinkDataProvider provider;

        #region Constructors

        /// <summary>
        /// constructor that will create an instance of SearchSoftKeyFunctionLinkBuilder.
        /// </summary>
        public SearchSoftKeyFunctionLinkBuilder()
        {
            // A single provider with no successor, so only soft keys produce function link data.
            this.provider = new SoftKeyFunctionLinkDataProvider(null);
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// this method will create the task with a search soft key function link instance.
        /// </summary>
        /// <param name="next">next task in the execution flow</param>
        /// <returns>this will return a task with SearchSoftKeyFunctionLink instance.</returns>
        public Task<UIElement, FileInfo> Build(Task<UIElement, FileInfo> next)
        {
            // The same provider instance is reused for every task this builder creates.
            return new SearchSoftKeyFunctionLink(next, this.provider);
        }
        #endregion
    }
}
