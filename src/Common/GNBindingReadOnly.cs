using Welbetor.IA.iPCS.Platform.View.Graphic.GenericName;

namespace Welbetor.IA.iPCS.CENTUMVP.ENG.Graphic.GrEngineeringInfo.Common
{
    /// <summary>
    /// Read-Only class to hold the data comes from any binding source
    /// so any accidental update in the binding source will not affect
    /// the other copies held by other references!!!
    /// </summary>
    internal class GNBindingReadOnly
    {
        /// <summary>
        /// Generic name
        /// </summary>
        public string GenericName { get; private set; }
        /// <summary>
        /// Indicates whether the generic name can be treated as characters.
        /// </summary>
        public bool IsTreatAsChar { get; private set; }
        /// <summary>
        /// Binding value
        /// </summary>
        public string Value { get; private set; }
        
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="gnBinding">Generic name binding</param>
        public GNBindingReadOnly(GNBinding gnBinding)
        {
            this.GenericName = gnBinding.GenericName;
            this.IsTreatAsChar = gnBinding.IsTreatAsChar;
            this.Value = gnBinding.Value;
        }
        /// <summary>
        /// Copy Constructor
        /// </summary>
        /// <param name="gnBinding">GNBindingReadOnly to copy from</param>
        public GNBindingReadOnly(GNBindingReadOnly gnBinding)
        {
            this.GenericName = gnBinding.GenericName;
            this.IsTreatAsChar = gnBinding.IsTreatAsChar;
            this.Value = gnBinding.Value;
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="gn">Generic name</param>
        /// <param name="value">Binding value</param>
        /// <param name="isTreatAsCharacter">Indicates the binding is treat as character or not</param>
        public GNBindingReadOnly(string gn, string value, bool isTreatAsCharacter)
        {
            // Only this constructor upper-cases the name; the other two copy it as given, so
            // lookups must stay case-insensitive, as QueryBindingSet's dictionary is.
            this.GenericName = gn.ToUpper();
            this.Value = value;
            this.IsTreatAsChar = isTreatAsCharacter;
        }

    }
}
