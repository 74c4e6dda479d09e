/*
 * Merges a global set of generic-name bindings with each component's local bindings once, at
 * construction, and serves the merged result by component ID afterwards. ResolveAllBindingSets
 * first fixes DefaultSetNumber. It then builds, for every component, one QueryBindingSet per set
 * number found globally or locally. Local bindings win, and empty local values fall back to the
 * global binding of the same name. The results are stored in ResolvedGenericNames, which the
 * public getters only read.
 */
using System;
using System.Collections.Generic;
using Welbetor.IA.iPCS.Platform.View.Graphic.GenericName;

namespace Welbetor.IA.iPCS.CENTUMVP.ENG.Graphic.GrEngineeringInfo.Common
{
    /// <summary>
    /// Resolves the binding sets from local and global sources
    /// 
    /// If Local binding is empty then global binding will be taken!!! and can be treated as char
    /// if Local binding found then it can be treated as character or not based on fallback binding
    /// data!!!!
    /// </summary>
    internal sealed class GNBindingResolver
    {
        /// <summary>
        /// Keyed by component ID and filled only by the constructor.
        /// </summary>
        private IDictionary<uint, ResolvedGenericNamePerComponent> ResolvedGenericNames { get; set; }

        /// <summary>
        /// Set number used by GetResolvedBindings, fixed once by DetermineDefaultSetNo before any
        /// component is resolved.
        /// </summary>
        private int DefaultSetNumber { get; set; }

        public GNBindingResolver(GenericName globalGN, IDictionary<uint, GenericName> localGenericNames)
        {
            this.ResolvedGenericNames = new Dictionary<uint, ResolvedGenericNamePerComponent>();
            this.ResolveAllBindingSets(globalGN, localGenericNames);
        }
        /// <summary>
        /// Retrieves the resolved binding information based on the component.
        /// </summary>
        public QueryBindingSet GetResolvedBindings(uint componentID)
        {
            QueryBindingSet set = null;
            ResolvedGenericNamePerComponent componentResult;
            if (ResolvedGenericNames.TryGetValue(componentID, out componentResult))
            {
                // A component may lack the default set when no binding in it survived resolution,
                // since ResolveAllSets drops sets with no bindings.
                set = componentResult.ResolvedBindingSets.GetBindSet(DefaultSetNumber);
                //If the set no is not defined then take a set with only the generic names
                if (set == null)
                {
                    // This fallback maps each of the component's generic names to a null binding,
                    // so callers still see which names exist; it stays empty when the set number
                    // is not positive.
                    set = new QueryBindingSet(DefaultSetNumber, componentResult.GenericNames);
                }
            }
            else
            {
                // Unknown component IDs get an empty set carrying the default number rather than
                // null.
                set = QueryBindingSet.CreateEmptySet(DefaultSetNumber);
            }
            return set;
        }
        
        /// <summary>
        /// returns the resolved binding information based on the component
        /// </summary>
        public IEnumerable<QueryBindingSet> GetResolvedBindingsForAllSets(uint componentID)
        {
            ResolvedGenericNamePerComponent componentResult = null;
            ResolvedGenericNames.TryGetValue(componentID, out componentResult);
            if (componentResult == null)
            {
                return new QueryBindingSetList();
            }
            // Returns the stored list itself, not a copy.
            return componentResult.ResolvedBindingSets;
        }

        /// <summary>
        /// Generic names by component
        /// </summary>
        public IEnumerable<KeyValuePair<uint, IEnumerable<string>>> GetGenericNames()
        {
            // A new dictionary is built on every call, mapping each component to its generic
            // names.
            Dictionary<uint, IEnumerable<string>> result = new Dictionary<uint, IEnumerable<string>>();
            foreach (KeyValuePair<uint, ResolvedGenericNamePerComponent> pair in ResolvedGenericNames)
            {
                result.Add(pair.Key, pair.Value.GenericNames);
            }
            return result;
        }

        /// <summary>
        /// Retrieves the generic names per component
        /// </summary>
        public IEnumerable<string> GetGenericNames(uint componentID)
        {
            ResolvedGenericNamePerComponent componentResult;
            if (ResolvedGenericNames.TryGetValue(componentID, out componentResult))
            {
                return componentResult.GenericNames;
            }
            // Unknown IDs give an empty list rather than null.
            return new List<string>();
        }

        private void ResolveAllBindingSets(GenericName globalGN, IDictionary<uint, GenericName> localGenericNames)
        {
            DefaultSetNumber = DetermineDefaultSetNo(globalGN, localGenericNames.Values);
            // Global set numbers are gathered once and reused as the starting list for every
            // component.
            List<int> allGlobalSetNumbers = new List<int>();
            foreach (BindingSet set in globalGN.BindingSets)
            {
                allGlobalSetNumbers.Add(set.SetNumber);
            }
            foreach (KeyValuePair<uint, GenericName> keyValue in localGenericNames)
            {
                GenericName localGN = keyValue.Value;
                IEnumerable<string> localGNs = localGN.GetGenericNames();
                QueryBindingSetList allSets = ResolveAllSets(globalGN, localGN, allGlobalSetNumbers, localGNs);
                ResolvedGenericNamePerComponent result = new ResolvedGenericNamePerComponent(localGNs, allSets);
                ResolvedGenericNames.Add(keyValue.Key, result);
            }
        }

        /// <summary>
        /// Uses the exporter's DefaultSet when it is nonzero. Otherwise it takes the lowest
        /// positive set number across the global and all local definitions, stopping early at 1.
        /// Example: with no DefaultSet, global sets {3, 5} and local sets {4} and {2}, the global
        /// lowest is 3, the locals lower it to 2, and 2 is returned. With no positive set anywhere
        /// the minimum stays int.MaxValue and 1 is returned.
        /// </summary>
        private int DetermineDefaultSetNo(GenericName globalGN, IEnumerable<GenericName> localGenericNames)
        {
            if(globalGN.DefaultSet != 0) //Exporter has default set take that
            {
                return globalGN.DefaultSet;
            }
            int minimumSet = int.MaxValue;

            int globalLowestSet = GetLowestSet(globalGN.BindingSets);
            //if global has 1, then done!!! local doesn't matter!!!
            if (globalLowestSet == 1)
            {
                return globalLowestSet;
            }
            minimumSet = Math.Min(minimumSet, globalLowestSet);

            foreach (GenericName localGN in localGenericNames)
            {
                int localLowestSet = GetLowestSet(localGN.BindingSets);
                //.. here, global doesn't contains 1 so first local instance 1 is the lowest
                minimumSet = Math.Min(minimumSet, localLowestSet);
                //1 is the lowest set, so break the loop
                if (minimumSet == 1)
                {
                    break;
                }
            }

            if (minimumSet != int.MaxValue)
            {
                return minimumSet;
            }

            return 1; //by default 1 is handled!!!
        }

        /// <summary>
        /// Returns the lowest positive set number, skipping zero and negative numbers, or
        /// int.MaxValue when there is none. Reaching 1 ends the scan, since nothing lower can
        /// count.
        /// </summary>
        private int GetLowestSet(IEnumerable<BindingSet> bindingSets)
        {
            int result = int.MaxValue;
            foreach (BindingSet set in bindingSets)
            {
                if (set.SetNumber > 0)
                {
                    result = Math.Min(set.SetNumber, result);
                    //Set found is lowest so break the loop.
                    if (result == 1)
                    {
                        break;
                    }
                }
            }
            return result;

        }

        /// <summary>
        /// Resolves the union of global and local set numbers, global ones first and local ones
        /// appended without repeats. Example: global {1, 2} and local {2, 3} resolve sets 1, 2 and
        /// 3.
        /// </summary>
        private QueryBindingSetList ResolveAllSets(GenericName globalGN, GenericName localGN, IEnumerable<int> allGlobalSetNumbers, IEnumerable<string> genericNames)
        {
            QueryBindingSetList result = new QueryBindingSetList();
            //create SetNumbers to resolve
            List<int> allSetNumbers = new List<int>(allGlobalSetNumbers);
            foreach (BindingSet set in localGN.BindingSets)
            {
                if (!allSetNumbers.Contains(set.SetNumber))
                {
                    allSetNumbers.Add(set.SetNumber);
                }
            }

            foreach (int setNumber in allSetNumbers)
            {
                BindingSet localBinding = localGN.GetSet(setNumber);
                BindingSet globalBinding = globalGN.GetSet(setNumber);
                QueryBindingSet bindSetResult = ResolveBindings(localBinding, globalBinding, genericNames, setNumber);
                // Sets that end up with no bindings are not added. This includes any set numbered
                // zero or below, since QueryBindingSet leaves those empty.
                if (bindSetResult != null && bindSetResult.Count > 0)
                {
                    result.Add(bindSetResult);
                }
            }

            return result;
        }

        /// <summary>
        /// Resolves Binding GN
        /// </summary>
        /// <param name="localSet"></param>
        /// <param name="globalSet"></param>
        private QueryBindingSet ResolveBindings(BindingSet localSet, BindingSet globalSet, IEnumerable<string> genericNamesOfComponent, int setNumber)
        {
            // When a local set exists, it alone decides which names appear. The global set only
            // supplies values for local bindings whose value is null or empty, and a local binding
            // with an empty value and no global match is kept as it is. Without a local set, only
            // the global bindings for names this component uses are taken.
            List<GNBindingReadOnly> normalizedBindings = new List<GNBindingReadOnly>();
            if (localSet != null)
            {
                foreach (GNBinding binding in localSet.Bindings)
                {
                    if (binding != null)
                    {
                        GNBinding bindingToUse = binding;
                        if (string.IsNullOrEmpty(binding.Value))
                        {
                            GNBinding bindingFromGBindSet;
                            if (TryGetFromGloablSet(binding.GenericName, globalSet, out bindingFromGBindSet))
                            {
                                bindingToUse = bindingFromGBindSet;
                            }
                        }
                        normalizedBindings.Add(new GNBindingReadOnly(bindingToUse));
                    }
                }
            }
            else if (globalSet != null)
            {
                // Example: component names {A, B} with global bindings for A and C give a set
                // holding only A.
                foreach (string gn in genericNamesOfComponent)
                {
                    GNBinding bindFromGlobal = globalSet.Exists(gn);//get the value bindings
                    if (bindFromGlobal != null)
                    {
                        normalizedBindings.Add(new GNBindingReadOnly(bindFromGlobal));
                    }
                }
            }
            // With neither set present the result is empty, and ResolveAllSets later drops it.
            return new QueryBindingSet(setNumber, normalizedBindings);
        }

        /// <summary>
        /// Returns false and leaves globalBinding null when there is no global set or the name has
        /// no binding in it.
        /// </summary>
        private bool TryGetFromGloablSet(string genericName, BindingSet globalSet, out GNBinding globalBinding)
        {
            globalBinding = null;
            if (globalSet != null)
            {
                globalBinding = globalSet.Exists(genericName);
            }
            return globalBinding != null;
        }
    }
}
