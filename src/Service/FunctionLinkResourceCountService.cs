/*
 * Base class for function-link services. Each resource and generic-name query returns a new empty
 * list unless a subclass overrides it. Entities arrive as object, so each subclass casts to its
 * own entity type. AddToCollection gives subclasses one shared way to add only non-empty values.
 */
using System.Collections.Generic;

namespace Welbetor.IA.iPCS.CENTUMVP.ENG.Graphic.GrEngineeringInfo.Service
{
    internal abstract class FunctionLinkResourceCountService : IResourceCountService<object>, ISingleGNService<object>, IMultipleGNService<object>
    {

        public virtual IList<string> GetDataItems(object entity)
        {
            return new List<string>();
        }

        public virtual IList<string> GetTagNames(object entity)
        {
            return new List<string>();
        }

        public virtual IList<string> GetWindowNames(object entity)
        {
            return new List<string>();
        }

        /// <summary>
        /// Null and empty strings are skipped; whitespace-only strings and duplicates are still
        /// added.
        /// </summary>
        protected void AddToCollection(string item, ICollection<string> items)
        {
            if (!string.IsNullOrEmpty(item))
            {
                items.Add(item);
            }
        }

        public virtual IList<string> GetSingleGenericNames(object sourceData)
        {
            return new List<string>();
        }

        public virtual IList<string> GetMultipleGenericNames(object sourceData)
        {
            return new List<string>();
        }
    }
}
