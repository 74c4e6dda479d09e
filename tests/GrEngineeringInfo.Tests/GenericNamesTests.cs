/*
 * Checks CountGenericNames over global and local names. The expected list holds only $TAG and
 * $VALVE, in upper case: the global $UNIT is absent, $tag merges with $TAG, and NOMARK and $TWO
 * WORDS are left out.
 */
using Xunit;

namespace Welbetor.IA.iPCS.CENTUMVP.ENG.Graphic.GrEngineeringInfo.Tests
{
    public class GenericNamesTests
    {
        [Fact]
        public void NamesOfAllComponentsComeBackOnceAndMalformedOnesAreLeftOut()
        {
            var window = new Window()
                .Global(Window.GenericName("$UNIT", "1:$UNIT=U100"))
                .Local(1, Window.GenericName("$TAG, $Valve", "1:$TAG=FIC100"))
                .Local(2, Window.GenericName("$tag, NOMARK, $TWO WORDS"));
            var result = new PopulateResultData();

            Window.Run(new CountGenericNames(), window.Searched(), result);

            Assert.Equal(new[] { "$TAG", "$VALVE" }, result.Data);
        }
    }
}
