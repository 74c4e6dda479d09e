using System;

namespace Welbetor.IA.iPCS.CENTUMVP.ENG.Graphic.GrEngineeringInfo.Data
{
    /// <summary>
    /// Modifier Action type names
    /// </summary>
    internal enum ActionTypes
    {
        /// <summary>
        /// Blinking action type
        /// </summary>
        Blinking,
        
        /// <summary>
        /// ColorChange action type
        /// </summary>
        ColorChange,

        /// <summary>
        /// InvertColor action type
        /// </summary>
        InvertColor,

        /// <summary>
        /// ReplaceFile action type
        /// </summary>        
        ReplaceFile,

        /// <summary>
        /// ReplaceText action type
        /// </summary>
        ReplaceText,

        /// <summary>
        /// Set action type
        /// </summary>
        Set,

        /// <summary>
        /// None which means property not found
        /// </summary>
        None
    }
}
