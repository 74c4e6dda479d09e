/*
 * Counts a graphic file's modifier expressions after their generic names are replaced directly
 * with bound values. Each component's expressions are added to the total count as they are,
 * repeats included. Meanwhile a UniqueItemsHolder gathers the expressions across all components,
 * and its UniqueItems are added once at the end. The result object must be a
 * PopulateResultModifiers, which is what ExecuteAlgorithms supplies; any other type casts to null.
 */
using Dotnet.Commons.Logging;
using System;
using System.Collections.Generic;
using Welbetor.IA.iPCS.CENTUMVP.ENG.Graphic.GrEngineeringInfo.Common;
using Welbetor.IA.iPCS.CENTUMVP.ENG.Graphic.GrEngineeringInfo.Data;
using Welbetor.IA.iPCS.Platform.View.Graphic.GenericName;

namespace Welbetor.IA.iPCS.CENTUMVP.ENG.Graphic.GrEngineeringInfo
{
    class CountModifiers : ConcurrentTask<FileInfo, PopulateResultData>
    {
        protected override void ExecuteConcurrentTask(FileInfo fileInfo, PopulateResultData result)
        {
            PopulateResultModifiers resultModifiers = result as PopulateResultModifiers;
            GetAllModifiers(fileInfo, resultModifiers);
        }

        private void GetAllModifiers(FileInfo fileInfo, PopulateResultModifiers resultModifiers)
        {
            UniqueItemsHolder uniqueModifiers = new UniqueItemsHolder(false);
            GNReplacer gnReplacer = new GNReplacer(fileInfo.BindingResolver);

            foreach (KeyValuePair<UInt32, IList<ModifierData>> item in fileInfo.Modifier)
            {
                IEnumerable<String> modifiersExpressions = GetModifierExpressions(item.Value);

                // The dictionary key is the component ID, so bindings are resolved per component.
                // ReplaceDirectly substitutes bound values instead of keeping generic names,
                // unlike the KeepAsGN path CountDataItems uses for alarm-blinking expressions.
                modifiersExpressions = gnReplacer.NormalizeAndReplaceExpressions(modifiersExpressions, item.Key, ReplaceGNType.ReplaceDirectly);
                resultModifiers.AddTotalModifiers(modifiersExpressions);
                uniqueModifiers.Add(modifiersExpressions);
            }
            // Called once after the loop, so the distinct set covers every component.
            resultModifiers.AddToModifiers(uniqueModifiers.UniqueItems);
        }

        /// <summary>
        /// Copies each modifier's Expression in input order.
        /// </summary>
        private IEnumerable<string> GetModifierExpressions(IEnumerable<ModifierData> modifierData)
        {
            IList<string> modifierExpressions = new List<string>();
            foreach (ModifierData modifier in modifierData)
            {
                modifierExpressions.Add(modifier.Expression);
            }
            return modifierExpressions;
        }
    }
}
