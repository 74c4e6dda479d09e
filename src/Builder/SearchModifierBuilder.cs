using System.Windows;
using Welbetor.IA.iPCS.CENTUMVP.ENG.Graphic.GrEngineeringInfo.Common;
using Welbetor.IA.iPCS.CENTUMVP.ENG.Graphic.GrEngineeringInfo.Data;
using Welbetor.IA.iPCS.CENTUMVP.ENG.Graphic.GrEngineeringInfo.DataPopulation;
using Welbetor.IA.iPCS.CENTUMVP.ENG.Graphic.GrEngineeringInfo.DataPopulation.DataProvider;

namespace Welbetor.IA.iPCS.CENTUMVP.ENG.Graphic.GrEngineeringInfo.Builder
{
    /// <summary>
    /// Concrete implementation for the SearchModifierBuilder. It is a concrete type of IPartBuilder.
    /// This is responsible for creating the instance of SearchModifier.
    /// </summary>
    class SearchModifierBuilder : IPartBuilder<UIElement, FileInfo>
    {
        /// <summary>
        /// Data provider instance for Modifier Data
        /// </summary>
        private ModifierDataProvider provider;

        #region Constructors

        /// <summary>
        /// constructor that will create an instance of SearchModifierBuilder.
        /// </summary>
        public SearchModifierBuilder()
        {
            // A single provider with no successor.
            this.provider = new ModifierDataProvider(null);
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// this method will create the task with a search modifier instance.
        /// </summary>
        /// <param name="next">next task in the execution flow</param>
        /// <returns>this will return a task with SearchModifier instance.</returns>
        public Task<UIElement, FileInfo> Build(Task<UIElement, FileInfo> next)
        {
            // The same provider instance is reused for every task this builder creates.
            return new SearchModifier(next, this.provider);
        }
        #endregion
    }
}
