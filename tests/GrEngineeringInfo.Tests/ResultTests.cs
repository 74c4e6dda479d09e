/*
 * Checks Result equality. Results that hold the same names and modifiers in any order are expected
 * to be equal, whatever their total modifiers. A missing name or a missing modifier makes two
 * results differ.
 */
using Xunit;

namespace Welbetor.IA.iPCS.CENTUMVP.ENG.Graphic.GrEngineeringInfo.Tests
{
    public class ResultTests
    {
        private static Result Result(string[] names, string[] modifiers, string[] totalModifiers)
        {
            PopulateResultData Data(string[] items)
            {
                var data = new PopulateResultData();
                data.Add(items);
                return data;
            }
            var populatedModifiers = new PopulateResultModifiers();
            populatedModifiers.AddToModifiers(modifiers);
            populatedModifiers.AddTotalModifiers(totalModifiers);
            // The same names fill all four data slots, so a difference in names shows in every
            // slot. The validation result is always a new, empty one.
            return new Result(Data(names), Data(names), Data(names), Data(names), populatedModifiers, new PopulateValidationResult());
        }

        [Fact]
        public void ResultsHoldingTheSameNamesInAnyOrderAreEqualWhateverTheirTotalModifiers()
        {
            var result = Result(new[] { "FIC100", "TIC200" }, new[] { "A == 1", "B == 2" }, new[] { "A == 1", "B == 2", "A == 1" });

            Assert.Equal(result, Result(new[] { "TIC200", "FIC100" }, new[] { "B == 2", "A == 1" }, new[] { "B == 2", "A == 1" }));
            Assert.NotEqual(result, Result(new[] { "FIC100" }, new[] { "A == 1", "B == 2" }, new[] { "A == 1", "B == 2", "A == 1" }));
            Assert.NotEqual(result, Result(new[] { "FIC100", "TIC200" }, new[] { "A == 1" }, new[] { "A == 1", "B == 2", "A == 1" }));
        }
    }
}
