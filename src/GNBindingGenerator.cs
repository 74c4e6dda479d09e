/*
 * Hands out a stable placeholder tag name for each generic name, compared case-insensitively.
 */
using System;
using System.Collections.Generic;
using Welbetor.IA.iPCS.CENTUMVP.ENG.Graphic.GrEngineeringInfo.Common;

namespace Welbetor.IA.iPCS.CENTUMVP.ENG.Graphic.GrEngineeringInfo
{
    class GNBindingGenerator
    {
        IDictionary<string, string> bindingValues = new Dictionary<string, string>(StringComparer.InvariantCultureIgnoreCase);
        int uniqueNumber = 1;

        public string GetBindingValue(string gn)
        {
            string value = "";
            if (bindingValues.TryGetValue(gn, out value))
            {
                return value;
            }

            // Numbering starts at 1 per instance, so a first name gets DummyTagName + "1". A later
            // name differing only in case gets that same value back, and the next new name gets
            // DummyTagName + "2".
            value = GrEngineeringInfoConstants.DummyTagName + uniqueNumber.ToString();
            bindingValues.Add(gn, value);
            uniqueNumber++;

            return value;
        }
    }
}
