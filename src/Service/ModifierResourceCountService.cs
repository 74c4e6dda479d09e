using System;
using System.Collections.Generic;

namespace Welbetor.IA.iPCS.CENTUMVP.ENG.Graphic.GrEngineeringInfo.Service
{
    using Welbetor.IA.iPCS.CENTUMVP.ENG.Graphic.GrEngineeringInfo.Data;
    using Welbetor.IA.iPCS.CENTUMVP.ENG.Graphic.GrEngineeringInfo.Common;
    using Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.DataModel;
    using Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.Component;

    /// <summary>
    /// Stateless singleton serving every modifier query; all results keep duplicates and follow
    /// input order.
    /// </summary>
    internal sealed class ModifierResourceCountService : IResourceCountService<IList<ModifierData>>,
                                                 ISingleGNService<IList<ModifierData>>,
                                                 IMultipleGNService<IList<ModifierData>>,
                                                 IColorBlinkDataItemsService<IList<ModifierData>>,
                                                 IModifierBlinkingExpressionService<IList<ModifierData>>
    {
        private static readonly ModifierResourceCountService instance;

        /// <summary>
        /// Filled once in the static constructor and only read afterwards, so concurrent reads need
        /// no locking.
        /// </summary>
        private static IList<string> tagNameTypes;

        private static IList<string> windowNameTypes;

        /// <summary>
        /// Initializes a new instance of the <see cref="ModifierResourceCountService" /> class.
        /// </summary>
        private ModifierResourceCountService()
        {
        }

        /// <summary>
        /// Initializes static members of the <see cref="ModifierResourceCountService" /> class.
        /// </summary>
        static ModifierResourceCountService()
        {
            instance = new ModifierResourceCountService();
            tagNameTypes = new List<string>();
            // A modifier with a CM action counts its expression as a tag name.
            tagNameTypes.Add(TYPE_COLORCHANGE.CM.ToString());

            // A WIN or WINBLK action makes the expression a window name; WINBLK also matches
            // IsSubscribedBlink.
            windowNameTypes = new List<string>();
            windowNameTypes.Add(TYPE_COLORCHANGE.WIN.ToString());
            windowNameTypes.Add(TYPE_BLINKING.WINBLK.ToString());
        }

        /// <summary>
        ///  GetAlarmBlinkingExpression returns IList of string - Action DataItem value
        ///  that has show alarm expression as a part of Action
        /// </summary>
        /// <param name="modifierDataList">component which is source here.</param>
        /// <returns> string</returns>
        public IList<string> GetAlarmBlinkingExpression(IList<ModifierData> modifierDataList)
        {
            List<string> dataItems = new List<string>();
            foreach (ModifierData modifyData in modifierDataList)
            {
                foreach (ActionData actionData in modifyData.ActionData)
                {
                    // One entry per matching action, so a modifier with two BR actions adds its
                    // expression twice.
                    if (this.IsSubscribedBlink(actionData) && !this.IsTagName(modifyData)
                        && !this.IsWindowName(modifyData))
                    {
                        dataItems.Add(modifyData.Expression);
                    }
                }
            }
            
            return  dataItems;
        }

        /// <summary>
        /// get csv values related to modifiers
        /// </summary>
        /// <param name="modifierDataList">component which is souce here.</param>
        /// <returns>IList<string></returns>
        public IList<string> GetDataItems(IList<ModifierData> modifierDataList)
        {
            List<string> dataItems = new List<string>();
            foreach (ModifierData modifyData in modifierDataList)
            {
                // The condition expression is skipped for tag and window modifiers, because there
                // the expression is a name, not a data item expression.
                IList<string> dItems = this.GetDataItemsFromConditionExpression(modifyData);
                dataItems.AddRange(dItems);

                IList<string> actionDataItems = this.GetDataItemsFromModifierActions(modifyData);
                dataItems.AddRange(actionDataItems);
            }

            return dataItems;
        }

        /// <summary>
        /// returns the tag items used in the modifier expression
        /// </summary>
        /// <param name="modifierDataList">component which is source here.</param>
        /// <returns>IList string of Tags</returns>
        public IList<string> GetTagNames(IList<ModifierData> modifierDataList)
        {
            List<string> tagList = new List<string>();
            foreach (ModifierData modifyData in modifierDataList)
            {
                // Matching is exact and case-sensitive, unlike the case-insensitive checks in
                // IsSubscribedColor, so "cm" is not a tag name here.
                if (this.IsTagName(modifyData))
                {
                    tagList.Add(modifyData.Expression);
                }
            }

            return tagList;
        }

        /// <summary>
        /// returns the window names used in the modifier expression
        /// </summary>
        /// <param name="modifierDataList">component which is source here.</param>
        /// <returns>IList string of Window Names</returns>
        public IList<string> GetWindowNames(IList<ModifierData> modifierDataList)
        {
            List<string> windowList = new List<string>();
            foreach (ModifierData modifyData in modifierDataList)
            {
                if (this.IsWindowName(modifyData))
                {
                    windowList.Add(modifyData.Expression);
                }
            }

            return windowList;
        }

        /// <summary>
        /// GetSingleGenericNames returns list of string of SingleGenericNames
        /// </summary>
        /// <param name="modifierDataList">component which is souce here.</param>
        /// <returns>list of string </returns>
        public IList<string> GetSingleGenericNames(IList<ModifierData> modifierDataList)
        {
            // Raw expressions are passed, not parsed data items, so the generic-name search sees
            // the whole text.
            return GNReplacer.GetSingleGenericNames(this.GetExpressionsFromModifier(modifierDataList));
        }

        /// <summary>
        /// GetExpressionsFromModifier returns IList string of DataItems from Modifier
        /// </summary>
        /// <param name="modifierDataList">component which is souce here.</param>
        /// <returns>ModifierDataList</returns>
        private List<string> GetExpressionsFromModifier(IList<ModifierData> modifierDataList)
        {
            List<string> dataItems = new List<string>();
            foreach (ModifierData modifyData in modifierDataList)
            {
                // Empty expressions are dropped so the generic-name search never gets blanks;
                // action items are added even for tag and window modifiers.
                if (!this.IsTagName(modifyData) && !this.IsWindowName(modifyData) && !string.IsNullOrEmpty(modifyData.Expression))
                {
                    dataItems.Add(modifyData.Expression);
                }

                dataItems.AddRange(this.GetDataItemsExpressionFromModifierActions(modifyData));
            }

            return dataItems;
        }

        /// <summary>
        /// get Multiple Generic Names from source ModifierDataList
        /// </summary>
        /// <param name="modifierDataList">component which is souce here.</param>
        /// <returns>Unique  List of Multiple Generic naes.</returns>
        public IList<string> GetMultipleGenericNames(IList<ModifierData> modifierDataList)
        {
            return MultipleGNService.GetMultipleGenericNames(this.GetExpressionsFromModifier(modifierDataList));
        }

        /// <summary>
        /// returns the color blink DataItems used in the modifier expression
        /// </summary>
        /// <param name="modifierDataList">component which is souce here.</param>
        /// <returns>List of DataItems</returns>
        public IList<string> GetColorBlinkDataItems(IList<ModifierData> modifierDataList)
        {
            List<string> dataItemList = new List<string>();
            foreach (ModifierData modifyData in modifierDataList)
            {
                foreach (ActionData actionData in modifyData.ActionData)
                {
                    // Colour wins over blink: an action matching both is only counted as colour.
                    if (this.IsSubscribedColor(actionData))
                    {
                        // Colour items are added whatever the modifier kind, e.g. expression
                        // "FIC100" gives "FIC100" plus the colour-change suffix.
                        dataItemList.Add(modifyData.Expression + GrEngineeringInfoConstants.ColorChangeDataItem);
                    }
                    else if (this.IsSubscribedBlink(actionData))
                    {
                        // Blink on a plain expression is reported by GetAlarmBlinkingExpression
                        // instead, so it is added here only for tag or window modifiers.
                        if (this.IsTagName(modifyData) || this.IsWindowName(modifyData))
                        {
                            dataItemList.Add(modifyData.Expression + GrEngineeringInfoConstants.BlinkDataItem);
                        }
                    }
                }
            }

            return dataItemList;
        }

        /// <summary>
        /// Gets the Instance of ModifierResourceCountService.
        /// </summary>
        /// <value>The ModifierResourceCountService instance.</value>
        public static ModifierResourceCountService Instance
        {
            get
            {
                return instance;
            }
        }

        /// <summary>
        /// GetDataItemsFromConditionExpression returns indications of
        /// modifier having BlinkExpression, ColorExpression, Unit
        /// </summary>
        /// <param name="modifierData">component which is souce here.</param>
        /// <returns>
        /// dataItems as IList string
        /// </returns>
        private IList<string> GetDataItemsFromConditionExpression(ModifierData modifierData)
        {
            List<string> dataItems = new List<string>();
            if (!this.IsTagName(modifierData) && !this.IsWindowName(modifierData))
            {
                DataItemServiceHelper.RetrieveDataItems(modifierData.Expression, dataItems, true);
            }

            return dataItems;
        }

        /// <summary>
        /// return true if color change and its actions returns are subscribed
        /// </summary>
        /// <param name="action">component which is souce here.</param>
        /// <returns>
        /// The bool
        /// </returns>
        private bool IsSubscribedColor(ActionData action)
        {
            bool isSubscribed = false;
            // Case-insensitive, so "cm" and "Cm" both count here, even though IsTagName would not
            // treat them as tags.
            if (string.Equals(action.DataItem, TYPE_COLORCHANGE.CM.ToString(), StringComparison.InvariantCultureIgnoreCase) ||
                string.Equals(action.DataItem, TYPE_COLORCHANGE.WIN.ToString(), StringComparison.InvariantCultureIgnoreCase))
            {
                isSubscribed = true;
            }

            return isSubscribed;
        }

        /// <summary>
        /// return true if blink and its actions returns are subscribed
        /// </summary>
        /// <param name="action">component which is souce here.</param>
        /// <returns>
        /// bool true or false
        /// </returns>
        private bool IsSubscribedBlink(ActionData action)
        {
            if (string.Equals(action.DataItem, TYPE_BLINKING.BR.ToString(), StringComparison.InvariantCultureIgnoreCase) ||
                string.Equals(action.DataItem, TYPE_BLINKING.WINBLK.ToString(), StringComparison.InvariantCultureIgnoreCase))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// GetDataItemsFromModifierActions returns IList of string read from ActionData
        /// </summary>
        /// <param name="modifierData">component which is souce here.</param>
        /// <returns> IList of string</returns>
        private IList<string> GetDataItemsFromModifierActions(ModifierData modifierData)
        {
            List<string> dataItems = new List<string>();
            foreach (ActionData actionData in modifierData.ActionData)
            {
                switch (actionData.ActionType)
                {
                    case ActionTypes.ReplaceText:
                        // Text treated as literal holds no data items; Set actions are always
                        // parsed.
                        if (!actionData.IsTreatAsText)
                        {
                            DataItemServiceHelper.RetrieveDataItems(actionData.DataItem, dataItems, true);
                        }

                        break;
                    case ActionTypes.Set:
                        DataItemServiceHelper.RetrieveDataItems(actionData.DataItem, dataItems, true);
                        break;
                    // Other action types carry no data item references.
                    default:
                        break;
                }
            }
            
            return dataItems;
        }

        /// <summary>
        /// GetDataItemsExpressionFromModifierActions list of Actions data node
        /// </summary>
        /// <param name="modifierData">component which is souce here.</param>
        /// <returns>
        /// dataItems as IList string
        /// </returns>
        private IList<string> GetDataItemsExpressionFromModifierActions(ModifierData modifierData)
        {
            List<string> dataItems = new List<string>();
            foreach (ActionData actionData in modifierData.ActionData)
            {
                switch (actionData.ActionType)
                {
                    case ActionTypes.ReplaceText:
                        // Mirrors GetDataItemsFromModifierActions but keeps the raw text, and
                        // drops null or empty values.
                        if (!actionData.IsTreatAsText)
                        {
                            if (!string.IsNullOrEmpty(actionData.DataItem))
                            {
                                dataItems.Add(actionData.DataItem);
                            }
                        }
                        break;
                    case ActionTypes.Set:
                        if (!string.IsNullOrEmpty(actionData.DataItem))
                        {
                            dataItems.Add(actionData.DataItem);
                        }
                        break;
                    default:
                        break;
                }
            }

            return dataItems;
        }

        /// <summary>
        /// returns true if param Modifier is a instance of Window
        /// </summary>
        /// <param name="modifierData">component which is souce here.</param>
        /// <returns>bool true or false</returns>
        private bool IsWindowName(ModifierData modifierData)
        {
            foreach (ActionData action in modifierData.ActionData)
            {
                // Exact, case-sensitive match on the action's data item against WIN and WINBLK.
                if (windowNameTypes.Contains(action.DataItem))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// returns true if param Modifier is a instance of TagName
        /// </summary>
        /// <param name="modifierData">component which is souce here.</param>
        /// <returns>bool true or false</returns>
        private bool IsTagName(ModifierData modifierData)
        {
            foreach (ActionData action in modifierData.ActionData)
            {
                if (tagNameTypes.Contains(action.DataItem))
                {
                    return true;
                }
            }

            return false;
        }
    }
}
