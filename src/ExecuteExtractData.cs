/*
 * Extracts from one graphic file the raw data that the counting tasks work on. The constructor
 * maps eight extraction tasks to their own holders; two of them are ExtractGenericNames, one with
 * the single and one with the multiple generic-name accessor. Execute starts all the tasks, waits
 * on each with the configured timeout, and throws a combined GREngineeringInfoException if any
 * task set an error message. It then folds the generic-name results into the ordinary data-item
 * and tag-name holders. The file's binding resolver is passed along in the ExtractedData, so later
 * tasks can resolve generic names.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Welbetor.IA.iPCS.CENTUMVP.ENG.Graphic.GrEngineeringInfo.Common;
using Welbetor.IA.iPCS.CENTUMVP.ENG.Graphic.GrEngineeringInfo.Data;

namespace Welbetor.IA.iPCS.CENTUMVP.ENG.Graphic.GrEngineeringInfo
{
    class ExecuteExtractData
    {
        private IDictionary<ConcurrentTask<FileInfo, PopulateExtractData>, PopulateExtractData> parallelTasks;

        /// <summary>
        /// Filled by ExtractDataItemsFromGenericName. Its contents reach ExtractedData only through
        /// MergeData, not as a separate argument.
        /// </summary>
        private PopulateGenericNameDataItems gnDataItems = new PopulateGenericNameDataItems();
        private PopulateExtractData dataItems = new PopulateExtractData();
        private PopulateExtractData tagNames = new PopulateExtractData();
        private PopulateExtractData colorBlinkDataItems = new PopulateExtractData();
        private PopulateExtractData singleGN = new PopulateExtractData();
        private PopulateExtractData windowNames = new PopulateExtractData();
        private PopulateExtractData alarmBlinkExpr = new PopulateExtractData();
        private PopulateExtractData multipleGN = new PopulateExtractData();

        public ExecuteExtractData()
        {
            parallelTasks = new Dictionary<ConcurrentTask<FileInfo, PopulateExtractData>, PopulateExtractData>();

            parallelTasks.Add(new ExtractColorBlinkDataItems(), colorBlinkDataItems);
            // The accessor decides which kind of generic name is extracted. The two
            // ExtractGenericNames instances are separate keys in the map, and each has its own
            // holder.
            parallelTasks.Add(new ExtractGenericNames(new SingleGNDataAccessor()), singleGN);
            parallelTasks.Add(new ExtractDataItems(), dataItems);
            parallelTasks.Add(new ExtractModifierAlarmBlinkingExpression(), alarmBlinkExpr);
            parallelTasks.Add(new ExtractDataItemsFromGenericName(), gnDataItems);
            parallelTasks.Add(new ExtractTagNames(), tagNames);
            parallelTasks.Add(new ExtractWindowNames(), windowNames);
            parallelTasks.Add(new ExtractGenericNames(new MultipleGNDataAccessor()), multipleGN);
        }

        public ExtractedData Execute(FileInfo fileInfo)
        {
            // Extraction must finish and pass the error check before merging, because MergeData
            // reads holders that the tasks fill.
            ExecuteParallelTasks(fileInfo);
            MergeData();

            return new ExtractedData(colorBlinkDataItems, singleGN, dataItems, alarmBlinkExpr,
                                     tagNames, windowNames, multipleGN, fileInfo.BindingResolver);
        }

        private void ExecuteParallelTasks(FileInfo fileInfo)
        {
            foreach (KeyValuePair<ConcurrentTask<FileInfo, PopulateExtractData>, PopulateExtractData> item in parallelTasks)
            {
                item.Key.Execute(fileInfo, item.Value);
            }

            foreach (ConcurrentTask<FileInfo, PopulateExtractData> item in parallelTasks.Keys)
            {
                item.WaitToFinish(GrEngineeringInfoConstants.MillisecondsTimeout);
            }

            string errors = GetError();
            if (!String.IsNullOrEmpty(errors))
            {
                throw new GREngineeringInfoException(errors);
            }
        }

        /// <summary>
        /// Data items and tag names found through generic names are added under their own component
        /// keys to the general holders. Later counting therefore treats them like items that are
        /// referenced directly.
        /// </summary>
        private void MergeData()
        {
            foreach (KeyValuePair<uint, IEnumerable<string>> item in gnDataItems.DataItems)
            {
                dataItems.Add(item.Key, item.Value);
            }

            foreach (KeyValuePair<uint, IEnumerable<string>> item in gnDataItems.TagNames)
            {
                tagNames.Add(item.Key, item.Value);
            }
        }

        /// <summary>
        /// Each failing task contributes its type name, its message and a blank line. An empty
        /// result means no task set an error message.
        /// </summary>
        private String GetError()
        {
            StringBuilder errorMessages = new StringBuilder();
            foreach (ConcurrentTask<FileInfo, PopulateExtractData> item in parallelTasks.Keys)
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
    }
}
