/*
 * Builds the FileInfo of one window in memory, component by component, so that tests can run the
 * counting tasks on it. Each builder method fills one FileInfo part under a component ID and
 * returns the same Window for chaining. Searched builds the binding resolver on the filled
 * FileInfo. Count extracts data from that FileInfo once and runs each task on it, all into one
 * PopulateResultData.
 */
using System.Collections.Generic;
using Welbetor.IA.iPCS.CENTUMVP.ENG.Graphic.GrEngineeringInfo.Common;
using Welbetor.IA.iPCS.CENTUMVP.ENG.Graphic.GrEngineeringInfo.Data;
using Welbetor.IA.iPCS.CENTUMVP.ENG.Graphic.GrEngineeringInfo.DataPopulation.DataProvider;
using Welbetor.IA.iPCS.Platform.View.Graphic.GenericName;
using Xunit;

namespace Welbetor.IA.iPCS.CENTUMVP.ENG.Graphic.GrEngineeringInfo.Tests
{
    /// <summary>
    /// Fills a FileInfo as SearchTask does for the components of one window, and runs tasks on it.
    /// </summary>
    internal sealed class Window
    {
        private readonly FileInfo fileInfo = new FileInfo();

        /// <summary>A generic name; each binding is "set:$NAME=value".</summary>
        public static GenericName GenericName(string names, params string[] bindings)
        {
            var genericName = new GenericName { GenericNames = names };
            foreach (string binding in bindings)
            {
                // The string is cut at its first ':' and its first '=', so "2:$TAG=A + B" gives
                // set 2, name $TAG and value A + B. "1:$TAG=" gives an empty value.
                int colon = binding.IndexOf(':'), equals = binding.IndexOf('=');
                int setNumber = int.Parse(binding.Substring(0, colon));
                // Bindings with the same set number share one BindingSet, so "1:$A=x" and "1:$B=y"
                // both land in set 1.
                BindingSet set = genericName.GetSet(setNumber);
                if (set == null)
                {
                    set = new BindingSet { SetNumber = setNumber };
                    genericName.BindingSets.Add(set);
                }
                set.Bindings.Add(new GNBinding { GenericName = binding.Substring(colon + 1, equals - colon - 1), Value = binding.Substring(equals + 1) });
            }
            return genericName;
        }

        public Window Global(GenericName genericName)
        {
            fileInfo.SetGlobalGenericName(genericName);
            return this;
        }

        public Window Local(uint componentID, GenericName genericName)
        {
            fileInfo.AddLocalGenericName(componentID, genericName);
            return this;
        }

        public Window DataLink(uint componentID, string value)
        {
            // Each call replaces the component's data links with this single one, so a second
            // DataLink on the same ID overwrites the first.
            fileInfo.DataLink[componentID] = new List<DataLinkData> { new DataLinkData("Value", value) };
            return this;
        }

        /// <summary>A function link, e.g. "type=callWindow;target=SEBOL;parameter=FIC100".</summary>
        public Window FunctionLink(uint componentID, string functionAndParameter)
        {
            // Like DataLink, this replaces the component's entry rather than adding to it.
            fileInfo.FunctionLink[componentID] = FunctionLinkDataProviderHelper.GetFunctionProviderEntity(functionAndParameter);
            return this;
        }

        /// <summary>A modifier condition; each action is "Type:description", e.g. "Set:FIC100.SV".</summary>
        public Window Modifier(uint componentID, string expression, params string[] actions)
        {
            var actionData = new List<ActionData>();
            foreach (string action in actions)
            {
                // The string is split at the first ':' only, so a description may contain colons.
                // Enum.Parse is case-sensitive here, so the type must match an ActionTypes member
                // exactly.
                string[] parts = action.Split(new[] { ':' }, 2);
                actionData.Add(new ActionData(parts[1], (ActionTypes)System.Enum.Parse(typeof(ActionTypes), parts[0]), false));
            }
            // Unlike links, modifiers accumulate: repeated calls append to the component's list in
            // call order.
            if (!fileInfo.Modifier.ContainsKey(componentID))
            {
                fileInfo.Modifier[componentID] = new List<ModifierData>();
            }
            fileInfo.Modifier[componentID].Add(new ModifierData(expression, actionData));
            return this;
        }

        public Window ComponentData(uint componentID, ComponentSpecificData data)
        {
            // Each ID holds one component-specific data object, and a later call replaces it.
            fileInfo.ComponentSpecificData[componentID] = data;
            return this;
        }

        /// <summary>The FileInfo once the walk has resolved the generic names, as SearchTask ends.</summary>
        public FileInfo Searched()
        {
            fileInfo.CreateBindingResolver();
            return fileInfo;
        }

        public static void Run<T, U>(ConcurrentTask<T, U> task, T data, U result)
        {
            task.Execute(data, result);
            task.WaitToFinish(-1);
            // An empty ErrorMessage means the run succeeded, so a task that reports an error fails
            // the test here.
            Assert.Equal(string.Empty, task.ErrorMessage);
        }

        /// <summary>Runs tasks of ExecuteAlgorithms on the data extracted from the window, into one list.</summary>
        public IList<string> Count(params ConcurrentTask<ExtractedData, PopulateResultData>[] tasks)
        {
            var result = new PopulateResultData();
            // Extraction runs once, and every task reads the same ExtractedData and appends to the
            // same result. The returned list holds the names from all tasks in run order,
            // duplicates included.
            ExtractedData extractedData = new ExecuteExtractData().Execute(Searched());
            foreach (var task in tasks)
            {
                Run(task, extractedData, result);
            }
            return result.Data;
        }
    }
}
