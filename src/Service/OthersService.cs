/*
 * Takes one tag name from an "others" function link by matching its Parameter against a fixed
 * pattern. An empty or non-matching parameter yields no tag.
 */
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Welbetor.IA.iPCS.CENTUMVP.HIS.FunctionProvider.Entities;

namespace Welbetor.IA.iPCS.CENTUMVP.ENG.Graphic.GrEngineeringInfo.Service
{
    internal class OthersService : FunctionLinkResourceCountService
    {
        /// <summary>
        /// After trimming, the whole string must be the letter O, whitespace, and a tag that starts
        /// with a letter, digit, '.' or '%'. An optional whitespace-separated TUN, SFC, SEBOL,
        /// LOGIC, TABLE, DRAW or PRODUCT may follow, and all of it is case-insensitive. For
        /// example, " o FIC100 SFC " yields FIC100, while "O FIC100 XYZ" fails.
        /// </summary>
        private static readonly string othersPattern = @"^(?i)O\s+(?<TagName>[.%a-zA-Z0-9][a-zA-Z0-9_\-@]*)(|\s+TUN|\s+SFC|\s+SEBOL|\s+LOGIC|\s+TABLE|\s+DRAW|\s+PRODUCT)$(?-i)";

        public override IList<string> GetTagNames(object entity)
        {
            var tagnames = new List<string>();
            var othersEntity = entity as OthersEntity;
            string tag;
            if(IsValidParameter(othersEntity.Parameter, out tag))
            {
                tagnames.Add(tag);
            }

            return tagnames;
        }

        private bool IsValidParameter(string expression, out string tagName)
        {
            tagName = "";
            if (string.IsNullOrEmpty(expression))
            {
                return false;
            }
            var matchedExpression = Regex.Match(expression.Trim(), othersPattern);

            if (matchedExpression.Length > 0)
            {
                tagName = matchedExpression.Groups["TagName"].Value;
                return true;
            }
            return false;
        }
    }
}
