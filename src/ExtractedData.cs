using System.Collections.Generic;
using Welbetor.IA.iPCS.CENTUMVP.ENG.Graphic.GrEngineeringInfo.Common;

namespace Welbetor.IA.iPCS.CENTUMVP.ENG.Graphic.GrEngineeringInfo
{
    /// <summary>
    /// All the extracted data list is stored and returned in this class.
    /// This object will be the input and shared object for all data 
    /// population.
    /// </summary>
    class ExtractedData
    {
        /// <summary>
        /// Backing dictionaries keyed by component ID; the public properties below expose them only
        /// as read-only sequences.
        /// </summary>
        IDictionary<uint, IEnumerable<string>> DataItemsExtracted { get; set; }
        IDictionary<uint, IEnumerable<string>> ColorBlinkDataItemsExtracted { get; set; }
        IDictionary<uint, IEnumerable<string>> TagNamesExtracted { get; set; }
        IDictionary<uint, IEnumerable<string>> SingleGenericNamesExtracted { get; set; }
        IDictionary<uint, IEnumerable<string>> MultipleGenericNamesExtracted { get; set; }
        IDictionary<uint, IEnumerable<string>> WindowNamesExtracted { get; set; }
        IDictionary<uint, IEnumerable<string>> ModifierBlinkingExpressionsExtracted { get; set; }

        /// <summary>
        /// Constructs this ExtractedData object with all the
        /// extracted data.
        /// </summary>
        public ExtractedData(PopulateExtractData colorBlinkDataItems, PopulateExtractData singleGN, PopulateExtractData dataItems, PopulateExtractData alarmBlinkExpr, PopulateExtractData tagNames, PopulateExtractData windowNames, PopulateExtractData multipleGN, GNBindingResolver resolver)
        {
            ColorBlinkDataItemsExtracted = colorBlinkDataItems.Data;
            SingleGenericNamesExtracted = singleGN.Data;
            MultipleGenericNamesExtracted = multipleGN.Data;
            DataItemsExtracted = dataItems.Data;
            ModifierBlinkingExpressionsExtracted = alarmBlinkExpr.Data;
            TagNamesExtracted = tagNames.Data;
            WindowNamesExtracted = windowNames.Data;
            // The resolver is kept with the data so that later replace tasks can resolve generic
            // names per component ID.
            BindingResolver = resolver;
        }

        /// <summary>
        /// Returns the dictionary containing all the data items with
        /// component id as key for all components in the drawing.
        /// </summary>
        public IEnumerable<KeyValuePair<uint, IEnumerable<string>>> DataItems { get { return DataItemsExtracted; } }

        /// <summary>
        /// Returns the dictionary containing all the color blink data
        /// items with component id as key for all components in
        /// the drawing.
        /// </summary>
        public IEnumerable<KeyValuePair<uint, IEnumerable<string>>> ColorBlinkDataItems { get { return ColorBlinkDataItemsExtracted; } }

        /// <summary>
        /// Returns the dictionary containing all the tag names with
        /// component id as key for all components in the drawing.
        /// </summary>
        public IEnumerable<KeyValuePair<uint, IEnumerable<string>>> TagNames { get { return TagNamesExtracted; } }

        /// <summary>
        /// Returns the dictionary containing all the generic names with
        /// component id as key for all components in the drawing.
        /// </summary>
        public IEnumerable<KeyValuePair<uint, IEnumerable<string>>> SingleGenericNames { get { return SingleGenericNamesExtracted; } }

        /// <summary>
        /// Returns the dictionary containing all the generic names with
        /// component id as key for all components in the drawing.
        /// </summary>
        public IEnumerable<KeyValuePair<uint, IEnumerable<string>>> MultipleGenericNames { get { return MultipleGenericNamesExtracted; } }

        /// <summary>
        /// Returns the dictionary containing all the modifier blinking
        /// expressions with component id as key for all components in
        /// the drawing.
        /// </summary>
        public IEnumerable<KeyValuePair<uint, IEnumerable<string>>> ModifierBlinkingExpression { get { return ModifierBlinkingExpressionsExtracted; } }

        /// <summary>
        /// Returns the dictionary containing all the window names with
        /// component id as key for all components in the drawing.
        /// </summary>
        public IEnumerable<KeyValuePair<uint, IEnumerable<string>>> WindowNames { get { return WindowNamesExtracted; } }

        /// <summary>
        /// Returns the binding resolver containing all the generic names
        /// with component names.
        /// </summary>
        public GNBindingResolver BindingResolver { get; private set; }
    }
}
