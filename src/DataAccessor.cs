/*
 * Gathers generic names and other extracted strings into dictionaries keyed by component ID.
 * DataAccessor is a strategy: MultipleGNDataAccessor and SingleGNDataAccessor answer the same four
 * requests by calling either the multiple or the single generic name queries of the resource count
 * services. PopulateExtractData merges every list added under one key into a single stored list.
 * PopulateGenericNameDataItems keeps data items and tag names in two further dictionaries that
 * follow the same merge rule.
 */
using System.Collections.Generic;
using System.Linq;

namespace Welbetor.IA.iPCS.CENTUMVP.ENG.Graphic.GrEngineeringInfo
{
    #region Data Accessors

    /// <summary>
    /// Each method maps one kind of link data to a list of strings, so extraction code can switch
    /// between single and multiple generic names by swapping the accessor instance.
    /// </summary>
    abstract class DataAccessor
    {
        public abstract IList<string> GetDataLinkData(IList<Data.DataLinkData> dataLink);
        public abstract IList<string> GetFunctionLinkData(Service.FunctionLinkResourceCountService service, object functionLink);
        public abstract IList<string> GetModifierData(IList<Data.ModifierData> modifier);
        public abstract IList<string> GetComponentSpecificData(Service.ComponentSpecificResourceCountService service, Data.ComponentSpecificData componentSpecificData);
    }

    /// <summary>
    /// Contain classes that populate extracted data to store.
    /// </summary>
    class PopulateExtractData
    {
        /// <summary>
        /// Contain extracted data.
        /// </summary>
        private IDictionary<uint, IEnumerable<string>> data = new Dictionary<uint, IEnumerable<string>>();

        /// <summary>
        /// Accessor method to access Extracted Data.
        /// </summary>
        internal IDictionary<uint, IEnumerable<string>> Data
        {
            get
            {
                return data;
            }
        }

        internal void Add(uint componentID, IList<string> items)
        {
            Add(data, componentID, items);
        }

        /// <summary>
        /// A null sequence becomes a null list and is then ignored by the shared Add.
        /// </summary>
        internal void Add(uint key ,IEnumerable<string> items)
        {
            // A sequence that is not an IList<string> is copied into a list.
            Add(data, key, items as IList<string> ?? items?.ToList());
        }

        /// <summary>
        /// Null or empty lists are skipped, so a key never maps to an empty list. For example,
        /// Add(5, ["A"]) followed by Add(5, ["B", "C"]) leaves key 5 holding ["A", "B", "C"].
        /// </summary>
        protected void Add(IDictionary<uint, IEnumerable<string>> dictionary, uint key, IList<string> items)
        {
            if (null != items && items.Count > 0)
            {
                IEnumerable<string> valueItems;
                if (dictionary.TryGetValue(key, out valueItems))
                {
                    (valueItems as List<string>).AddRange(items);
                }
                else
                {
                    // The first list for a key is stored by reference, and later items for that
                    // key are appended into that same list object.
                    dictionary.Add(key, items);
                }
            }
        }
    }

    /// <summary>
    /// Inherit PopulateExtractData. Contain Generic Name Items 
    /// </summary>
    class PopulateGenericNameDataItems : PopulateExtractData
    {
        /// <summary>
        /// Contain data items extracted and store for each Generic Name.
        /// </summary>
        private IDictionary<uint, IEnumerable<string>> dataItems = new Dictionary<uint, IEnumerable<string>>();

        /// <summary>
        /// Contain tag names extracted and store for each Generic Name.
        /// </summary>
        private IDictionary<uint, IEnumerable<string>> tagNames = new Dictionary<uint, IEnumerable<string>>();

        /// <summary>
        /// Accessor method to access Extracted Data Items.
        /// </summary>
        internal IDictionary<uint, IEnumerable<string>> DataItems
        {
            get
            {
                return dataItems;
            }
        }

        /// <summary>
        /// Accessor method to access Extracted Tag Names.
        /// </summary>
        internal IDictionary<uint, IEnumerable<string>> TagNames
        {
            get
            {
                return tagNames;
            }
        }

        /// <summary>
        /// Both methods use the base merge rule on their own dictionary; neither touches the
        /// inherited Data dictionary.
        /// </summary>
        internal void AddToDataItems(uint componentID, IList<string> items)
        {
            Add(dataItems, componentID, items);
        }

        internal void AddToTagNames(uint componentID, IList<string> items)
        {
            Add(tagNames, componentID, items);
        }
    }

    

    /// <summary>
    /// Asks the services for multiple generic names, while SingleGNDataAccessor below asks the same
    /// services for single generic names.
    /// </summary>
    class MultipleGNDataAccessor : DataAccessor
    {
        public override IList<string> GetDataLinkData(IList<Data.DataLinkData> dataLink)
        {
            return Service.DataLinkResourceCountService.Instance.GetMultipleGenericNames(dataLink);
        }

        public override IList<string> GetFunctionLinkData(Service.FunctionLinkResourceCountService service, object functionLink)
        {
            return service.GetMultipleGenericNames(functionLink);
        }

        public override IList<string> GetModifierData(IList<Data.ModifierData> modifier)
        {
            return Service.ModifierResourceCountService.Instance.GetMultipleGenericNames(modifier);
        }

        public override IList<string> GetComponentSpecificData(Service.ComponentSpecificResourceCountService service, Data.ComponentSpecificData componentSpecificData)
        {
            IList<string> genericNames = new List<string>();
            // A component-specific service that does not implement the multiple generic name
            // interface contributes an empty list, which PopulateExtractData.Add then skips.
            var getter = service as Service.IMultipleGNService<Data.ComponentSpecificData>;
            if (null != getter)
            {
                genericNames = getter.GetMultipleGenericNames(componentSpecificData);
            }

            return genericNames;
        }
    }

    class SingleGNDataAccessor : DataAccessor
    {
        public override IList<string> GetDataLinkData(IList<Data.DataLinkData> dataLink)
        {
            return Service.DataLinkResourceCountService.Instance.GetSingleGenericNames(dataLink);
        }

        public override IList<string> GetFunctionLinkData(Service.FunctionLinkResourceCountService service, object functionLink)
        {
            return service.GetSingleGenericNames(functionLink);
        }

        public override IList<string> GetModifierData(IList<Data.ModifierData> modifier)
        {
            return Service.ModifierResourceCountService.Instance.GetSingleGenericNames(modifier);
        }

        public override IList<string> GetComponentSpecificData(Service.ComponentSpecificResourceCountService service, Data.ComponentSpecificData componentSpecificData)
        {
            IList<string> genericNames = new List<string>();
            var getter = service as Service.ISingleGNService<Data.ComponentSpecificData>;
            if (null != getter)
            {
                genericNames = getter.GetSingleGenericNames(componentSpecificData);
            }

            return genericNames;
        }
    }

    #endregion
}
