namespace Welbetor.IA.iPCS.CENTUMVP.ENG.Graphic.GrEngineeringInfo.Common
{
    /// <summary>
    /// DataProvider used for Chain of Responsibility.
    /// </summary>
    public abstract class DataProvider<T, U>
    {
        /// <summary>
        /// A null successor marks the end of the chain.
        /// </summary>
        protected DataProvider<T, U> successor;

        public DataProvider(DataProvider<T, U> successor)
        {
            this.successor = successor;
        }

        /// <summary>
        /// Entry point to get data
        /// </summary>
        public abstract U GetData(T component);

        /// <summary>
        /// Template method.
        /// </summary>
        protected abstract bool ShouldHandle(T component);
    }
}
