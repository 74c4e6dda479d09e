using System.Collections.Generic;

namespace Welbetor.IA.iPCS.CENTUMVP.ENG.Graphic.GrEngineeringInfo.Common
{
    /// <summary>
    /// Container class for storing unique generic name.
    /// </summary>
    internal class UniqueItemsHolder
    {
        /// <summary>
        /// Hashset to store unique generic name.
        /// </summary>
        private HashSet<string> UniqueItemsSet { get; set; }

        /// <summary>
        /// List of unique generic name.
        /// </summary>
        internal IEnumerable<string> UniqueItems { get { return this.UniqueItemsSet; } }

        /// <summary>
        /// Character case to use when add item.
        /// </summary>
        private bool ToUpper { get; set; }

        /// <summary>
        /// Constructor.
        /// </summary>
        internal UniqueItemsHolder() : this(true)
        { }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="toUpper">Convert generic name to upper cases or not.</param>
        internal UniqueItemsHolder(bool toUpper)
        {
            this.ToUpper = toUpper;
            // The comparison is case-sensitive, so with toUpper false, "a" and "A" are both kept.
            this.UniqueItemsSet = new HashSet<string>(System.StringComparer.InvariantCulture);
        }

        /// <summary>
        /// Add the generic name to HashSet.
        /// </summary>
        /// <param name="items">Generic name.</param>
        internal void Add(IEnumerable<string> items)
        {
            if (items == null)
            {
                return;
            }
            foreach (string item in items)
            {
                if (item == null)
                {
                    continue;
                }
                // Values are trimmed before being stored, so " X" and "X" count as one item.
                string validItem = item.Trim();
                if (this.ToUpper)
                {
                    // ToUpper uses the current culture.
                    validItem = validItem.ToUpper();
                }
                this.UniqueItemsSet.Add(validItem);
            }
        }
    }
}
