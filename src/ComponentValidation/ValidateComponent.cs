/*
 * Base class of the component validator chain. Each subclass handles its own control types and
 * forwards other types to the successor given at construction, where null marks the end of the
 * chain.
 */
namespace Welbetor.IA.iPCS.CENTUMVP.ENG.Graphic.GrEngineeringInfo.ComponentValidation
{
    using Welbetor.IA.iPCS.CENTUMVP.ENG.Graphic.GrEngineeringInfo.Data;

    internal abstract class ValidateComponent
    {
        public ValidateComponent(ValidateComponent successor)
        {
            this.successor = successor;
        }

        public abstract bool Validate(FileInfo fileInfo, uint componentID);
        
        public abstract bool ShouldHandle(string type);

        ValidateComponent successor;

        protected ValidateComponent Successor
        {
            get { return successor; }
        }
    }
}
