using System.Windows;

using Welbetor.IA.iPCS.CENTUMVP.ENG.Graphic.GrEngineeringInfo.Common;
using Welbetor.IA.iPCS.CENTUMVP.ENG.Graphic.GrEngineeringInfo.Data;
using Welbetor.IA.iPCS.CENTUMVP.ENG.Graphic.GrEngineeringInfo.DataPopulation;
using Welbetor.IA.iPCS.CENTUMVP.ENG.Graphic.GrEngineeringInfo.DataPopulation.DataProvider;


namespace Welbetor.IA.iPCS.CENTUMVP.ENG.Graphic.GrEngineeringInfo.Builder
{
    /// <summary>
    /// Concrete implementation for the SearchGenericNameBuilder. It is a concrete type of IPartBuilder.
    /// This is responsible for creating the instance of SearchGenericName.
    /// </summary>
    class SearchGenericNameBuilder : IPartBuilder<UIElement, FileInfo>
    {
        /// <summary>
        /// Data provider instance for InstanceName and PartId data
        /// </summary>
        private GenericNameDataProvider provider;

        #region Constructors

        /// <summary>
        /// constructor that will create an instance of SearchGenericNameBuilder.
        /// </summary>
        public SearchGenericNameBuilder()
        {
            // A single provider with no successor.
            this.provider = new GenericNameDataProvider(null);
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// this method will create the task with a search generic name instance.
        /// </summary>
        /// <param name="next">next task in the execution flow</param>
        /// <returns>this will return a task with SearchGenericName instance.</returns>
        public Task<UIElement, FileInfo> Build(Task<UIElement, FileInfo> next)
        {
            // The same provider instance is reused for every task this builder creates.
            return new SearchGenericName(next, this.provider);
        }
        #endregion
    }
}
