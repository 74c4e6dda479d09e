using System;
using System.Collections.Generic;

using Welbetor.IA.iPCS.CENTUMVP.ENG.Graphic.GrEngineeringInfo.Common;
using Welbetor.IA.iPCS.CENTUMVP.ENG.Graphic.GrEngineeringInfo.Data;
using Welbetor.IA.iPCS.Platform.View.Graphic.DataLink;
using Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.DataModel;
using System.Windows;
using Condition = Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.DataModel.Condition;
using Welbetor.IA.iPCS.CENTUMVP.HIS.Graphic.Components.Controls;

namespace Welbetor.IA.iPCS.CENTUMVP.ENG.Graphic.GrEngineeringInfo.DataPopulation.DataProvider
{
    /// <summary>
    /// Concrete implementation for the Modifier data provider, a concrete type of data provider
    /// It is responsible for providing the information bout the Modifier that should be populated in a data file.
    /// </summary>
    class ModifierDataProvider : DataProvider<UIElement, IList<ModifierData>>
    {
        /// <summary>
        /// Constructor that will create a new ModifierDataProvider.
        /// </summary>
        /// <param name="successor">The next data provider in the chain to return the data to be populated.</param>
        public ModifierDataProvider(DataProvider<UIElement, IList<ModifierData>> successor)
            : base(successor)
        {
        }

        /// <summary>
        /// this method will create an instance of data that is to be populated in the data file.
        /// </summary>
        /// <param name="component">The component data that needs to be populated in the data file.</param>
        /// <returns>List of Modifier Data which will be populated in the data model</returns>
        public override IList<ModifierData> GetData(UIElement component)
        {
            // A null component is never handled here. With no successor the result is null rather
            // than an empty list, so callers must treat null as nothing to populate.
            if (!this.ShouldHandle(component))
            {
                if (this.successor != null)
                {
                    return this.successor.GetData(component);
                }

                return null;
            }

            // Modifiers are read from the component's attached data link information rather than
            // from the element itself.
            DataLinkModifiers dataLinkModifiers = DataLinkComponent.GetDataLinkModifiers(component);

            // A component with no modifiers yields null, not an empty list.
            if (null == dataLinkModifiers || dataLinkModifiers.Count == 0)
            {
                return null;
            }

            IList<ModifierData> modifierDataList = new List<ModifierData>();

            //Get all types of ColorChange modifiers from ColorChange, Mandatory and Group tags from graphic file
            //Generate modifier data using these modifiers and add them to list
            foreach (DataLinkModifier dataLinkModifier in dataLinkModifiers)
            {
                // The group modifier wins over the plain modifier. When the group modifier has
                // conditions, the plain one on the same link is never exported.
                if (this.HasModifierConditions(dataLinkModifier.GroupModifier))
                {
                    this.GetDataFromModifier(dataLinkModifier.GroupModifier, modifierDataList, component);
                }
                else if (this.HasModifierConditions(dataLinkModifier.Modifier))
                {
                    this.GetDataFromModifier(dataLinkModifier.Modifier, modifierDataList, component);
                }

                // The mandatory modifier is checked independently of the group or plain choice and
                // is added after it, so one link can contribute conditions from two modifiers.
                if (this.HasModifierConditions(dataLinkModifier.MandatoryModifier))
                {
                    this.GetDataFromModifier(dataLinkModifier.MandatoryModifier, modifierDataList, component);
                }
            }

            // The list can still be empty when every condition was skipped for a View.
            return modifierDataList;
        }

        #region Protected Methods

        /// <summary>
        /// Checks wether the Component should be handled by this provider or not
        /// </summary>
        /// <param name="component">The component to be populated in the data file</param>
        /// <returns>
        /// True: If the component is not null
        /// False: If the component is null
        /// </returns>
        protected override bool ShouldHandle(UIElement component)
        {
            if (component != null)
            {
                return true;
            }

            return false;
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Check whether the current modifier has any conditions or not
        /// </summary>
        /// <param name="modifier">The current modifier to be checked</param>
        /// <returns>
        /// True: If conditions are present in Modifier
        /// False: If conditions are NOT present in Modifier
        /// </returns>
        private bool HasModifierConditions(Modifier modifier)
        {
            // A missing modifier counts as having no conditions, so callers never see a null
            // modifier.
            if (null == modifier)
            {
                return false;
            }

            // Null and empty condition lists are treated alike.
            if (null == modifier.Conditions || modifier.Conditions.Count == 0)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Gets the data from the modifier info for polulation in file
        /// </summary>
        /// <param name="modifier">The current modifier to be populated</param>
        /// <param name="modifierDataList">The list that will be populated</param>
        /// <param name="component">The component to be populated in the data file</param>
        private void GetDataFromModifier(Modifier modifier, IList<ModifierData> modifierDataList, UIElement component)
        {
            // Each kept condition produces exactly one ModifierData, in the same order as the
            // conditions.
            foreach (Condition condition in modifier.Conditions)
            {
                //Check if the modifier condition is from name/display condition
                if (component is Welbetor.IA.iPCS.CENTUMVP.HIS.Graphic.Components.Controls.View && this.IsModifierFromViewName(condition, component))
                {
                    //Do not add Modifier in list
                    continue;
                }

                //Temporary list for preparing action data list
                IList<ActionData> actionDataList = new List<ActionData>();

                //Get all possible action types from the list
                foreach (ActionType actionType in condition.ActionTypes)
                {
                    // An action that cannot be converted comes back as null and is dropped. The
                    // condition is still added, possibly with an empty action list.
                    ActionData actionData = this.PrepareActionDataFromEachActionType(actionType);

                    if (null != actionData)
                    {
                        actionDataList.Add(actionData);
                    }
                }

                //Create ModifierData and add it to list for population
                modifierDataList.Add(new ModifierData(condition.Expression, actionDataList));
            }
        }

        /// <summary>
        /// Prepare ActionData object from the ActionType passed
        /// </summary>
        /// <param name="actionType">Action from which data is to be generated</param>
        /// <returns>The prepared ActionData instance from the given Action</returns>
        private ActionData PrepareActionDataFromEachActionType(ActionType actionType)
        {
            // Any exception from parsing or reading the action makes this method return null
            // instead of stopping the export.
            try
            {
                //Parse the given ActionType to Enum equivalent
                ActionTypes type = (ActionTypes)Enum.Parse(typeof(ActionTypes), actionType.GetType().Name, true);
                // Action types that match no case below keep this empty description.
                string actionDescription = string.Empty;
                bool isTreatAsText = false;

                //Handle case that is different for each type
                switch (actionType)
                {
                    //If Blinking: Prepare description from the TypeBlinking property
                    case Blinking blinking:
                        // The description is the enum member name of the blinking type.
                        actionDescription = blinking.TypeBlinking.ToString();
                        break;

                    //If ColorChange: Prepare description from the ColorChangeType property
                    case ColorChange colorChange:
                        // The description is the enum member name of the colour change type.
                        actionDescription = colorChange.ColorChangeType.ToString();
                        break;

                    //If ReplaceText: Prepare description from the Text property
                    case ReplaceText replaceText:
                        actionDescription = replaceText.Text;
                        // The treat-as-text flag is only ever taken from ReplaceText. Every other
                        // action type exports false.
                        isTreatAsText = replaceText.IsTreatAsText;
                        break;

                    //If Set: Prepare description from the "To" property
                    case Set set:
                        // To is used only when it holds a string. Any other value leaves the
                        // description empty.
                        string setActionDesc = set.To as string;

                        if (null != setActionDesc)
                        {
                            actionDescription = setActionDesc;
                        }

                        break;

                    default:
                        break;
                }

                //Return ActionData created from information gathered.
                return new ActionData(actionDescription, type, isTreatAsText);
            }
            catch
            {
                //Exception is caught but not handled with trace log; to avoid disrupting export flow
            }

            // This line is reached only when an exception was caught above.
            return null;
        }

        /// <summary>
        /// Checks wether the given modifier condition is from name/display condition or not
        /// </summary>
        /// <param name="condition">The condition that is queried</param>
        /// <param name="component">The Component to be populated in the data file.</param>
        /// <returns>
        /// True: If the condition has a ColorChange action
        /// False: Otherwise
        /// </returns>
        private bool IsModifierFromViewName(Condition condition, UIElement component)
        {
            // A condition counts as a name or display condition when any of its actions is a
            // ColorChange. The component argument is not consulted.
            foreach (ActionType actionType in condition.ActionTypes)
            {
                // The match is on the exact runtime class name, which is case-sensitive, so only a
                // class named exactly like the enum member matches.
                if (string.Equals(actionType.GetType().Name, ActionTypes.ColorChange.ToString(), StringComparison.InvariantCulture))
                {
                    return true;
                }
            }
            return false;
        }
        #endregion
    }
}
