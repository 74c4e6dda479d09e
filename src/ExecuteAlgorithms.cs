/*
 * Runs the whole analysis of one graphic file and builds its Result. The constructor pairs each
 * task with the result holder it fills. Execute starts the FileInfo tasks, runs the extraction,
 * and starts the ExtractedData tasks on its output. It then waits on all of them with
 * GrEngineeringInfoConstants.MillisecondsTimeout. If any task reports an error, all messages are
 * combined and thrown as one GREngineeringInfoException. Otherwise tag names found directly and
 * through data items are merged, names already in the tag list are removed from the window names,
 * and the holders are wrapped in a Result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Welbetor.IA.iPCS.CENTUMVP.ENG.Graphic.GrEngineeringInfo.Common;
using Welbetor.IA.iPCS.CENTUMVP.ENG.Graphic.GrEngineeringInfo.Data;
using Welbetor.IA.iPCS.Platform.View.Graphic.GenericName;

namespace Welbetor.IA.iPCS.CENTUMVP.ENG.Graphic.GrEngineeringInfo
{
    class ExecuteAlgorithms
    {

        /// <summary>
        /// Tasks that read the FileInfo directly, each mapped to the holder it writes into.
        /// </summary>
        private IDictionary<ConcurrentTask<FileInfo, PopulateResultData>, PopulateResultData> fileInfoParallelTasks;
        /// <summary>
        /// Tasks that read the ExtractedData, mapped to their holders in the same way.
        /// </summary>
        private IDictionary<ConcurrentTask<ExtractedData, PopulateResultData>, PopulateResultData> parallelTasks;

        /// <summary>
        /// These holders are both the task targets and the contents of the returned Result, so the
        /// Result carries what the tasks filled.
        /// </summary>
        private PopulateResultData cntDataItems = new PopulateResultData();
        private PopulateResultModifiers cntModifiers = new PopulateResultModifiers();
        private PopulateResultData cntGenericNames = new PopulateResultData();
        private PopulateResultData tagNames = new PopulateResultData();
        private PopulateResultData windowNames = new PopulateResultData();
        private PopulateResultData dataItemTags = new PopulateResultData();
        private PopulateValidationResult invalidItems = new PopulateValidationResult();

        public ExecuteAlgorithms()
        {
            parallelTasks = new Dictionary<ConcurrentTask<ExtractedData, PopulateResultData>, PopulateResultData>();
            fileInfoParallelTasks = new Dictionary<ConcurrentTask<FileInfo, PopulateResultData>, PopulateResultData>();

            parallelTasks.Add(new CountDataItems(), cntDataItems);
            parallelTasks.Add(new ReplaceTagNames(), tagNames);
            parallelTasks.Add(new ReplaceDataItemTagNames(), dataItemTags);
            parallelTasks.Add(new ReplaceWindowNames(), windowNames);

            fileInfoParallelTasks.Add(new CountModifiers(), cntModifiers);
            fileInfoParallelTasks.Add(new CountGenericNames(), cntGenericNames);
            fileInfoParallelTasks.Add(new ValidateControlsForWarning(), invalidItems);
        }

        /// <summary>
        /// The FileInfo tasks are started before the extraction, and they are waited on only after
        /// the ExtractedData tasks have also been started. The ExtractedData tasks cannot start
        /// before ExecuteExtractData.Execute returns, because they take its output.
        /// </summary>
        internal Result Execute(FileInfo fileInfo)
        {

            foreach (KeyValuePair<ConcurrentTask<FileInfo, PopulateResultData>, PopulateResultData> item in fileInfoParallelTasks)
            {
                item.Key.Execute(fileInfo, item.Value);
            }

            ExtractedData extractData = new ExecuteExtractData().Execute(fileInfo);

            foreach (KeyValuePair<ConcurrentTask<ExtractedData, PopulateResultData>, PopulateResultData> item in parallelTasks)
            {
                item.Key.Execute(extractData, item.Value);
            }

            // Waiting happens only after every task has been started, and each task's ErrorMessage
            // is read only after its wait.
            foreach (ConcurrentTask<FileInfo, PopulateResultData> item in fileInfoParallelTasks.Keys)
            {
                item.WaitToFinish(GrEngineeringInfoConstants.MillisecondsTimeout);
            }

            foreach (ConcurrentTask<ExtractedData, PopulateResultData> item in parallelTasks.Keys)
            {
                item.WaitToFinish(GrEngineeringInfoConstants.MillisecondsTimeout);
            }

            String errors = GetError();
            if (!String.IsNullOrEmpty(errors))
            {
                throw new GREngineeringInfoException(errors);
            }

            // Must follow the error check and come before the window-name filter, which reads the
            // merged tag list.
            MergeTagNamesAndDataItemTagNames();

            RemoveDuplicateTagNamesFromWindowNames(tagNames.Data, windowNames.Data);

            return new Result(tagNames, windowNames, cntGenericNames, cntDataItems, cntModifiers, invalidItems);
        }

        /// <summary>
        /// Intersect reads windowNames into a set before yielding anything, so removing from that
        /// list inside the loop leaves the enumeration intact. Example: tags {A, B} and windows {B,
        /// C} leave windows {C}. Intersect yields each shared name once and Remove drops its first
        /// occurrence, so a name listed twice in windows keeps one copy.
        /// </summary>
        private void RemoveDuplicateTagNamesFromWindowNames(IList<String> tagNames, IList<string> windowNames)
        {
            foreach (string item in tagNames.Intersect(windowNames).AsEnumerable())
            {
                windowNames.Remove(item);
            }
        }

        /// <summary>
        /// Errors from the FileInfo tasks come first, then those from the ExtractedData tasks. Each
        /// failing task adds its type name, its message and a blank line. An empty string means no
        /// task reported an error.
        /// </summary>
        private String GetError()
        {
            StringBuilder errorMessages = new StringBuilder(GetErrorFileInfoTasks());
            foreach (ConcurrentTask<ExtractedData, PopulateResultData> item in parallelTasks.Keys)
            {
                if (!String.IsNullOrEmpty(item.ErrorMessage))
                {
                    errorMessages.AppendLine(item.GetType().ToString());
                    errorMessages.AppendLine(item.ErrorMessage);
                    errorMessages.AppendLine();
                }
            }
            return errorMessages.ToString();
        }

        private string GetErrorFileInfoTasks()
        {
            StringBuilder errorMessages = new StringBuilder();
            foreach (ConcurrentTask<FileInfo, PopulateResultData> item in fileInfoParallelTasks.Keys)
            {
                if (!String.IsNullOrEmpty(item.ErrorMessage))
                {
                    errorMessages.AppendLine(item.GetType().ToString());
                    errorMessages.AppendLine(item.ErrorMessage);
                    errorMessages.AppendLine();
                }
            }
            return errorMessages.ToString();
        }

        /// <summary>
        /// Data-item tags are added before the extracted tag names. The tagNames field is then
        /// replaced by a new holder with the pooled result, while the ReplaceTagNames entry in
        /// parallelTasks still refers to the old holder.
        /// </summary>
        private void MergeTagNamesAndDataItemTagNames()
        {
            UniqueItemsHolder holder = new UniqueItemsHolder();
            holder.Add(dataItemTags.Data);
            holder.Add(tagNames.Data);

            tagNames = new PopulateResultData();
            tagNames.Add(holder.UniqueItems);
        }
    }
}
