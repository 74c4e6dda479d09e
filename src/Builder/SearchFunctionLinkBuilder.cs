using System.Windows;
using Welbetor.IA.iPCS.CENTUMVP.ENG.Graphic.GrEngineeringInfo.Common;
using Welbetor.IA.iPCS.CENTUMVP.ENG.Graphic.GrEngineeringInfo.Data;
using Welbetor.IA.iPCS.CENTUMVP.ENG.Graphic.GrEngineeringInfo.DataPopulation;
using Welbetor.IA.iPCS.CENTUMVP.ENG.Graphic.GrEngineeringInfo.DataPopulation.DataProvider;

namespace Welbetor.IA.iPCS.CENTUMVP.ENG.Graphic.GrEngineeringInfo.Builder
{
    /// <summary>
    /// Concrete implementation for the SearchFunctionLinkBuilder. It is a concrete type of IPartBuilder.
    /// This is responsible for creating the instance of SearchFunctionLink.
    /// </summary>
    class SearchFunctionLinkBuilder : IPartBuilder<UIElement, FileInfo>
    {
        /// <summary>
        /// Data provider instance for FunctionLink Data
        /// </summary>
        private DataProvider<UIElement, object> provider;

        #region Constructors

        /// <summary>
        /// constructor that will create an instance of SearchFunctionLinkBuilder.
        /// </summary>
        public SearchFunctionLinkBuilder()
        {
            // The field is typed as the general provider, so any provider for the same element and
            // result types could be substituted here.
            this.provider = new FunctionLinkDataProvider(null);
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// this method will create the task with a search function link instance.
        /// </summary>
        /// <param name="next">next task in the execution flow</param>
        /// <returns>this will return a task with SearchFunctionLink instance.</returns>
        public Task<UIElement, FileInfo> Build(Task<UIElement, FileInfo> next)
        {
            // The same provider instance is reused for every task this builder creates.
            return new SearchFunctionLink(next, this.provider);
        }
        #endregion
    }
}
