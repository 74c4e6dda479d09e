using System.Windows;

using Welbetor.IA.iPCS.CENTUMVP.ENG.Graphic.GrEngineeringInfo.Common;
using Welbetor.IA.iPCS.CENTUMVP.ENG.Graphic.GrEngineeringInfo.Data;
using Welbetor.IA.iPCS.CENTUMVP.ENG.Graphic.GrEngineeringInfo.DataPopulation;
using Welbetor.IA.iPCS.CENTUMVP.ENG.Graphic.GrEngineeringInfo.DataPopulation.DataProvider;

namespace Welbetor.IA.iPCS.CENTUMVP.ENG.Graphic.GrEngineeringInfo.Builder
{
    /// <summary>
    /// Concrete implementation for the SearchProcessBuilder. It is a concrete type of IPartBuilder.
    /// This is responsible for creating the instance of SearchProcess.
    /// </summary>
    class SearchProcessBuilder : IPartBuilder<UIElement, FileInfo>
    {
        /// <summary>
        /// Instance of class: SearchDataLinkBuilder
        /// </summary>
        private SearchDataLinkBuilder searchDataLinkBuilder;

        /// <summary>
        /// Instance of class: SearchModifierBuilder
        /// </summary>
        private SearchModifierBuilder searchModifierBuilder;

        /// <summary>
        /// Instance of class: SearchComponentSpecificBuilder
        /// </summary>
        private SearchComponentSpecificBuilder searchComponentSpecificBuilder;

        /// <summary>
        /// Instance of class: SearchGenericNameBuilder
        /// </summary>
        private SearchGenericNameBuilder searchGenericNameBuilder;

        /// <summary>
        /// Instance of class: SearchFunctionLinkBuilder
        /// </summary>
        private SearchFunctionLinkBuilder searchFunctionLinkBuilder;

        /// <summary>
        /// Instance of class: SearchSoftKeyFunctionLinkBuilder
        /// </summary>
        private SearchSoftKeyFunctionLinkBuilder searchSoftKeyFunctionLinkBuilder;

        /// <summary>
        /// constructor that will create an instance of SearchProcessBuilder.
        /// </summary>
        public SearchProcessBuilder()
        {
            //Create instance of all individual search task builders
            this.searchDataLinkBuilder = new SearchDataLinkBuilder();
            // All builders are created once here and reused by every Build call.
            this.searchModifierBuilder = new SearchModifierBuilder();
            this.searchComponentSpecificBuilder = new SearchComponentSpecificBuilder();
            this.searchGenericNameBuilder = new SearchGenericNameBuilder();
            this.searchFunctionLinkBuilder = new SearchFunctionLinkBuilder();
            this.searchSoftKeyFunctionLinkBuilder = new SearchSoftKeyFunctionLinkBuilder();
        }

        /// <summary>
        /// this method will build instance of task.
        /// </summary>
        /// <param name="next">Task whose execute method needs to be called upon completion of this task.</param>
        /// <returns>this will return a task instance.</returns>
        public Task<UIElement, FileInfo> Build(Task<UIElement, FileInfo> next)
        {
            // Tasks run in this nesting order: data link, modifier, generic name, function link,
            // component specific, then soft key function link. The innermost task receives null,
            // so the chain ends there, and the next argument passed to Build is not used.
            return new SearchTask(
                    null,

                    //Build chain for DataLink information
                    //Calling individual builders to build its own chain from the given task as param
                    this.searchDataLinkBuilder.Build(
                        this.searchModifierBuilder.Build(
                            this.searchGenericNameBuilder.Build(
                                this.searchFunctionLinkBuilder.Build(
                                    this.searchComponentSpecificBuilder.Build(
                                        this.searchSoftKeyFunctionLinkBuilder.Build(
                                            null))))))); 
        }
    }
}
