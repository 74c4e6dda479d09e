/*
 * Runs the component validator chain over every component of a file and records each failing one
 * in the result's InvalidItems list. The chain is built once per instance: view, then Overview,
 * then graph controls, then data controls. A component of none of these types passes.
 */
using Welbetor.IA.iPCS.CENTUMVP.ENG.Graphic.GrEngineeringInfo.ComponentValidation;
using Welbetor.IA.iPCS.CENTUMVP.ENG.Graphic.GrEngineeringInfo.Data;
using Welbetor.IA.iPCS.CENTUMVP.ENG.Graphic.GrEngineeringInfo.Common;

namespace Welbetor.IA.iPCS.CENTUMVP.ENG.Graphic.GrEngineeringInfo
{
    internal class ValidateControlsForWarning : ConcurrentTask<FileInfo, PopulateResultData>
    {
        ValidateComponent validator;

        public ValidateControlsForWarning()
        {
            // The nesting sets the order in which validators see a component, and the null at the
            // end makes unhandled types valid.
            validator = new ComponentValidation.View(
                            new OverviewValidator(
                                new GraphControls(
                                    new DataControls(null))));
        }

        protected override void ExecuteConcurrentTask(FileInfo data, PopulateResultData populateData)
        {
            // The result data is expected to be a PopulateValidationResult, whose InvalidItems
            // collects the info of each failing component.
            PopulateValidationResult result = populateData as PopulateValidationResult;
            
            foreach (uint componentId in data.ComponentsInfo.Keys)
            {
                if (!validator.Validate(data, componentId))
                {
                    iPCSComponentInfo componentInfo = null;
                    if (data.ComponentsInfo.TryGetValue(componentId,
                                out componentInfo))
                    {
                        result.InvalidItems.Add(componentInfo);
                    }
                }
            }
        }
    }
}
