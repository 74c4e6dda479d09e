/*
 * One modifier of a component: an expression string and the actions it applies. The parameterless
 * constructor gives an empty expression and an empty action list. The other constructor stores the
 * expression and sequence exactly as passed.
 */
using System.Collections.Generic;
namespace Welbetor.IA.iPCS.CENTUMVP.ENG.Graphic.GrEngineeringInfo.Data
{
    internal class ModifierData
    {
        public ModifierData()
        {
            Expression = string.Empty;
            ActionData = new List<ActionData>();
        }

        public ModifierData(string expression,
                                IEnumerable<ActionData> actionData)
        {
            Expression = expression;
            ActionData = actionData;
        }

        public string Expression
        {
            get;
            private set;
        }

        public IEnumerable<ActionData> ActionData
        {
            get;
            private set;
        }
    }
}
