using System;
using Welbetor.IA.iPCS.Platform.View.Graphic.Builder.Module.Message;

namespace Welbetor.IA.iPCS.CENTUMVP.ENG.Graphic.GrEngineeringInfo
{
    /// <summary>
    /// represents exceptions associated with GREngineeringInfo
    /// </summary>
    [global::System.Serializable]
    public class GREngineeringInfoException : MessageGeneratorException
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="GREngineeringInfoException"/> class.
        /// </summary>
        public GREngineeringInfoException() { }


        /// <summary>
        /// Initializes a new instance of the <see cref="GREngineeringInfoException"/> class.
        /// </summary>
        /// <param name="msg">The MSG.</param>
        public GREngineeringInfoException(String msg) : base(msg) { }


        /// <summary>
        /// Initializes a new instance of the <see cref="GREngineeringInfoException"/> class.
        /// </summary>
        /// <param name="msg">The MSG.</param>
        /// <param name="innerException">The inner exception.</param>
        public GREngineeringInfoException(String msg, Exception innerException) : base(msg, innerException) { }


        /// <summary>
        /// Initializes a new instance of the <see cref="GREngineeringInfoException"/> class.
        /// </summary>
        /// <param name="info">The info.</param>
        /// <param name="context">The context.</param>
        protected GREngineeringInfoException(
            global::System.Runtime.Serialization.SerializationInfo info,
            global::System.Runtime.Serialization.StreamingContext context)
            : base(info, context) { }
    }
}
