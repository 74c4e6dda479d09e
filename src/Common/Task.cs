namespace Welbetor.IA.iPCS.CENTUMVP.ENG.Graphic.GrEngineeringInfo.Common
{
    /// <summary>
    /// Base class for a chain of responsibility of tasks.
    /// This can be used directly by clients if only ONE task needs to be performed.
    /// U - result object
    /// T - input data
    /// </summary>
    public abstract class Task<T, U>
    {
        /// <summary>
        /// This is null for the last task; each derived class decides whether to call it.
        /// </summary>
        protected Task<T, U> next;

        public Task(Task<T, U> next)
        {
            this.next = next;
        }

        /// <summary>
        /// Implement the action to execute
        /// </summary>
        public abstract void Execute(T data, U result);
    }
}
