using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Welbetor.IA.iPCS.CENTUMVP.ENG.Graphic.GrEngineeringInfo.Common;
using Welbetor.IA.iPCS.CENTUMVP.HIS.FunctionProvider.Entities;
using Welbetor.IA.iPCS.Platform.View.Graphic.Components.Controls.DomainControls;

namespace Welbetor.IA.iPCS.CENTUMVP.ENG.Graphic.GrEngineeringInfo.DataPopulation.DataProvider
{
    /// <summary>
    /// Concrete implementation for the FunctionLink data provider.  It is a concrete type of FunctionLinkCollectionDataProvider.
    /// This is responsible for providing the information about the soft key function links that should be populated in a data file.
    /// </summary>
    class SoftKeyFunctionLinkDataProvider : FunctionLinkCollectionDataProvider
    {
        #region Constructors

        /// <summary>
        /// constructor that will create an instance of SoftKeyFunctionLinkDataProvider.
        /// </summary>
        /// <param name="next">the next function link collection data provider in the chain to return the soft key function link data.</param>
        public SoftKeyFunctionLinkDataProvider(FunctionLinkCollectionDataProvider next)
            : base(next)
        {
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// this method will create an instance of SoftKeyFunctionLinkData that is to be populated in the data file.
        /// </summary>
        /// <param name="component">the soft key component that has the function link to be populated in the data file.</param>
        /// <returns>the instance of list of Function provider entities populated with the data from the soft key function link.</returns>
        public override IList<object> GetData(UIElement component)
        {
            // Components other than a SoftKey go to the successor, or produce null at the end of
            // the chain.
            if (!this.ShouldHandle(component))
            {
                if (this.successor != null)
                {
                    return this.successor.GetData(component);
                }

                return null;
            }

            // The cast is guaranteed to succeed after ShouldHandle.
            SoftKey softKey = component as SoftKey;

            // A soft key without push buttons yields null rather than an empty list.
            if (null == softKey.PushButtonCollections || softKey.PushButtonCollections.Count == 0)
            {
                return null;
            }

            string functionAndParameter;
            object functionProvider;

            IList<object> data = new List<object>();
            // Entries keep the push button order. Buttons with no function string, or with no
            // resolvable entity, are skipped, so the result may be empty but not null.
            foreach (PushButton pushButton in softKey.PushButtonCollections)
            {
                functionAndParameter = FunctionLinkDataProviderHelper.GetFunctionAndParameterString(pushButton);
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
        /// <param name="component">the component that needs to evaluated to find if the soft key function link data provider should handle this request or not</param>
        /// <returns>this will return true only in case if the component is not null and component type is soft key, otherwise return false.</returns>
        protected override bool ShouldHandle(UIElement component)
        {
            // The is-test is false for null, so null components are never handled here.
            if (component is Welbetor.IA.iPCS.Platform.View.Graphic.Components.Controls.DomainControls.SoftKey)
            {
                return true;
            }

            return false;
        }
        #endregion
    }
}
