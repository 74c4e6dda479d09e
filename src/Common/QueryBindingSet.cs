using System;
using System.Collections.Generic;
using System.Linq;

namespace Welbetor.IA.iPCS.CENTUMVP.ENG.Graphic.GrEngineeringInfo.Common
{
    /// <summary>
    /// Container class for storing bindings of a set.
    /// </summary>
    internal class QueryBindingSet
    {
        private IDictionary<string, GNBindingReadOnly> gnBindings;

        public int SetNumber { get; private set; }

        private QueryBindingSet(int setNumber)
        {
            this.SetNumber = setNumber;
            // Generic names are matched case-insensitively, so "$gn" and "$GN" are one key.
            gnBindings = new Dictionary<string, GNBindingReadOnly>(StringComparer.InvariantCultureIgnoreCase);
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="setNumber">Set Number</param>
        /// <param name="genericNames">List of generic names</param>
        public QueryBindingSet(int setNumber, IEnumerable<string> genericNames)
            : this(setNumber)
        {
            //if the setnumber is not greater than zero no need to take the target set
            if (setNumber <= 0)
            {
                return;
            }
            foreach (string genericName in genericNames)
            {
                if (!string.IsNullOrEmpty(genericName) && !gnBindings.ContainsKey(genericName))
                {
                    // A null value marks a name that is known but has no binding; the indexer
                    // returns null for it, just as for an unknown name.
                    gnBindings.Add(genericName, null);
                }
            }
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="setNumber">Set Number</param>
        /// <param name="bindings">List of bindings</param>
        public QueryBindingSet(int setNumber, IEnumerable<GNBindingReadOnly> bindings)
            : this(setNumber)
        {
            //if the setnumber is not greater than zero no need to take the target set
            //here binding information will be empty
            if (setNumber <= 0)
            {
                return;
            }
            foreach (GNBindingReadOnly gnBinding in bindings)
            {
                // When a name is duplicated, the first binding wins.
                if (gnBinding != null && !gnBindings.ContainsKey(gnBinding.GenericName))
                {
                    gnBindings.Add(gnBinding.GenericName, gnBinding);
                }
            }
        }

        /// <summary>
        /// Retrieves generic names as a list.
        /// </summary>
        public IEnumerable<string> GenericNames
        {
            // Snapshots are returned so that callers cannot change the internal dictionary.
            get { return gnBindings.Keys.ToList(); }
        }

        /// <summary>
        /// Gets all the bindings as a list.
        /// </summary>
        public IEnumerable<GNBindingReadOnly> Bindings
        {
            get { return gnBindings.Values.ToList(); }
        }
        /// <summary>
        /// Gets the number of generic names in the set.
        /// </summary>
        public int Count
        {
            get { return gnBindings.Count; }
        }

        /// <summary>
        /// Gets the binding by generic name.
        /// </summary>
        /// <param name="genericName">Generic name</param>
        public GNBindingReadOnly this[string genericName]
        {
            get
            {
                GNBindingReadOnly binding = null;
                if (!string.IsNullOrEmpty(genericName))
                {
                    gnBindings.TryGetValue(genericName, out binding);
                }
                return binding;
            }
        }


        internal static QueryBindingSet CreateEmptySet(int setNumber)
        {
            return new QueryBindingSet(setNumber);
        }

        internal QueryBindingSet CloneAndUpdate(List<GNBindingReadOnly> normalizedBindings)
        {
            // Through the bindings constructor, null placeholder values and a non-positive set
            // number both give an empty clone before the updates are applied.
            QueryBindingSet clone = new QueryBindingSet(this.SetNumber, this.Bindings);
            foreach (GNBindingReadOnly binding in normalizedBindings)
            {
                if (binding != null)
                {
                    // Unlike the constructors, the indexer here overwrites, so updates replace
                    // existing bindings.
                    clone.gnBindings[binding.GenericName] = binding;
                }
            }
            return clone;
        }


    }
}
