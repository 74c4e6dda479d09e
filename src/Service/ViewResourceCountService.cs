namespace Welbetor.IA.iPCS.CENTUMVP.ENG.Graphic.GrEngineeringInfo.Service
{
    using System.Collections.Generic;
    using Welbetor.IA.iPCS.CENTUMVP.ENG.Graphic.GrEngineeringInfo.Data;

    /// <summary>
    /// Only window names are overridden; data items and tag names come from the base class.
    /// </summary>
    internal class ViewResourceCountService : ComponentSpecificResourceCountService
    {
        /// <summary>
        /// GetWindowNames returns WindowName for ViewData
        /// </summary>
        /// <param name="data">component which is souce here.</param>
        /// <returns>WindowName as IList of string</returns>
        public override IList<string> GetWindowNames(ComponentSpecificData data)
        {
            List<string> windowName = new List<string>();
            ViewData viewData = data as ViewData;
            // Empty view names are skipped so no blank window name is counted.
            if (!string.IsNullOrEmpty(viewData.ViewName))
            {
                windowName.Add(viewData.ViewName);
            }

            return windowName;
        }
    }
}
