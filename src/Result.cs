using System;
using System.Collections.Generic;
using System.Linq;

namespace Welbetor.IA.iPCS.CENTUMVP.ENG.Graphic.GrEngineeringInfo
{
    /// <summary>
    /// Equality ignores TotalModifiers and InvalidItems, and GetHashCode is not overridden, so do
    /// not use Result as a hash key on the strength of Equals.
    /// </summary>
    public class Result : IEquatable<Result>
    {
        #region Constructors

        /// <summary>
        /// Initializes the properties from the populated result data
        /// </summary>
        internal Result(PopulateResultData tagNames, PopulateResultData windowNames, PopulateResultData genericNames, PopulateResultData dataItems, PopulateResultModifiers modifiers, PopulateValidationResult invalidItems)
        {
            TagNames = tagNames.Data;
            WindowNames = windowNames.Data;
            GenericNames = genericNames.Data;
            DataItems = dataItems.Data;
            Modifiers = modifiers.Modifiers;
            TotalModifiers = modifiers.TotalModifiers;
            InvalidItems = invalidItems.InvalidItems;
        }

 
        #endregion

        #region Public Properties

        /// <summary>
        /// Tag names present in the Generic names (normal tags and replaced imaginary tags)
        /// </summary>
        public IList<String> TagNames { get; private set; }

        /// <summary>
        /// Dataitem tag names present in the Generic names (normal tags)
        /// </summary>
        internal IList<String> DataItemTagNames { get; private set; }

        /// <summary>
        /// Gets the list of window names
        /// </summary>
        public IList<String> WindowNames { get; private set; }

        /// <summary>
        /// Gets the list of generic names
        /// </summary>
        public IList<String> GenericNames { get; private set; }

        /// <summary>
        /// Gets the list of data item names
        /// </summary>
        public IList<String> DataItems { get; private set; }

        /// <summary>
        /// Gets the list of modifiers
        /// </summary>
        public IList<String> Modifiers { get; private set; }

        /// <summary>
        /// Gets the list of total modifiers
        /// </summary>
        public IList<String> TotalModifiers { get; private set; }

        /// <summary>
        /// Gets the list of invalid items present in the graphics
        /// </summary>
        public IList<iPCSComponentInfo> InvalidItems { get; private set; }
        #endregion

        #region Public Methods

        /// <summary>
        /// Determines whether the specified result equals with the current instance or not.
        /// </summary>
        /// <param name="other">the result to be compared with the current instance</param>
        /// <returns>return true if the <see cref="Result"/> to be compared refer to an equal
        /// value with the current instance</returns>
        public bool Equals(Result other)
        {
            if (other == null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            if (GetType() != other.GetType())
            {
                return false;
            }

            // DataItems is compared first; a null list on either side throws in AreEqual rather
            // than returning false.
            return AreEqual(DataItems, other.DataItems) && AreEqual(TagNames, other.TagNames) && AreEqual(WindowNames, other.WindowNames) && AreEqual(GenericNames, other.GenericNames) && AreEqual(Modifiers, other.Modifiers);
        }

        #endregion

        /// <summary>
        /// Determines whether two objects contain equivalent item or not.
        /// </summary>
        /// <param name="firstList">The first list.</param>
        /// <param name="secondList">The second list.</param>
        /// <returns>True if all items of the first object match all items of the second object.
        /// Otherwise false.</returns>
        private bool AreEqual(IList<string> firstList, IList<string> secondList)
        {
            // Compares as sets: order and duplicates are ignored only partly, since ["A","A"]
            // against ["A"] gives an intersection count of 1, which differs from the first list's
            // count of 2, so the result is false.
            int count = firstList.Intersect(secondList).Count();
            return count == firstList.Count && count == secondList.Count;
        }
    }
}
