using Welbetor.IA.iPCS.CENTUMVP.ENG.Graphic.GrEngineeringInfo.Common;
using Welbetor.IA.iPCS.CENTUMVP.ENG.Graphic.GrEngineeringInfo.Data;
using Welbetor.IA.iPCS.CENTUMVP.ENG.Graphic.GrEngineeringInfo.DataPopulation;
using Welbetor.IA.iPCS.CENTUMVP.ENG.Graphic.GrEngineeringInfo.DataPopulation.DataProvider;
using System.Windows;

namespace Welbetor.IA.iPCS.CENTUMVP.ENG.Graphic.GrEngineeringInfo.Builder
{
    /// <summary>
    /// This builder creates the task that gathers data link information, using a single provider
    /// that has no successor.
    /// </summary>
    class SearchDataLinkBuilder : IPartBuilder<UIElement, FileInfo>
    {
        /// <summary>
        /// Data provider instance for data link data
        /// </summary>
        private DataLinkDataProvider provider;

        /// <summary>
        /// Initializes a new instance of the <see cref="SearchDataLinkBuilder"/> class.
        /// </summary>
        public SearchDataLinkBuilder()
        {
            // With no successor, components this provider rejects yield nothing.
            this.provider = new DataLinkDataProvider(null);
        }

        /// <summary>
        /// Build chain: this method will insert a new SearchDataLink in between the
        /// Chain of SearchProcessData and SearchDataLink with the specified
        /// Data provider instance.
        /// </summary>
        /// <param name="next">Next task</param>
        /// <returns>Task instance of SearchDataLink</returns>
        public Task<UIElement, FileInfo> Build(Task<UIElement, FileInfo> next)
        {
            // The same provider instance is shared by every task this builder creates.
            return new SearchDataLink(next, this.provider);
        }
    }
}
