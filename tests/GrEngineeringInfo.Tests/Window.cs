using System.Collections.Generic;
using Welbetor.IA.iPCS.CENTUMVP.ENG.Graphic.GrEngineeringInfo.Common;
using Welbetor.IA.iPCS.CENTUMVP.ENG.Graphic.GrEngineeringInfo.Data;
using Welbetor.IA.iPCS.Platform.View.Graphic.GenericName;
using Xunit;

namespace Welbetor.IA.iPCS.CENTUMVP.ENG.Graphic.GrEngineeringInfo.Tests
{
    /// <summary>
    /// Fills a FileInfo as SearchTask does for the components of one window, and runs tasks on it.
    /// </summary>
    internal sealed class Window
    {
        public FileInfo FileInfo { get; } = new FileInfo();

        /// <summary>A generic name; each binding is "set:$NAME=value".</summary>
        public static GenericName GenericName(string names, params string[] bindings)
        {
            var genericName = new GenericName { GenericNames = names };
            foreach (string binding in bindings)
            {
                int colon = binding.IndexOf(':'), equals = binding.IndexOf('=');
                int setNumber = int.Parse(binding.Substring(0, colon));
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

        /// <summary>Sets the window's generic names and those of its components, then resolves them.</summary>
        public Window Bind(GenericName global, IDictionary<uint, GenericName> local)
        {
            FileInfo.SetGlobalGenericName(global);
            foreach (var component in local)
            {
                FileInfo.AddLocalGenericName(component.Key, component.Value);
            }
            FileInfo.CreateBindingResolver();
            return this;
        }

        public static void Run<T, U>(ConcurrentTask<T, U> task, T data, U result)
        {
            task.Execute(data, result);
            task.WaitToFinish(-1);
            Assert.Equal(string.Empty, task.ErrorMessage);
        }

        /// <summary>Runs a task of ExecuteAlgorithms on the data extracted from the window.</summary>
        public IList<string> Count(ConcurrentTask<ExtractedData, PopulateResultData> task)
        {
            var result = new PopulateResultData();
            Run(task, new ExecuteExtractData().Execute(FileInfo), result);
            return result.Data;
        }
    }
}
