namespace Welbetor.IA.iPCS.CENTUMVP.ENG.Graphic.GrEngineeringInfo.Common
{
    using System;
    using Welbetor.IA.iPCS.Platform.View.Graphic.DataLink.Component;
    using Welbetor.IA.iPCS.Platform.View.Graphic.GenericName.Common;
    using Welbetor.IA.iPCS.Platform.View.Graphic.GenericName.Model;
    using Welbetor.IA.iPCS.Platform.View.Graphic.GenericName.View;

    /// <summary>
    /// ReplaceGNType Enum
    /// </summary>
    internal enum ReplaceGNType 
    {
        /// <summary>
        /// KeepAsGN item
        /// </summary>
        KeepAsGN,

        /// <summary>
        /// ReplaceDirectly item
        /// </summary>
        ReplaceDirectly
    }
}
