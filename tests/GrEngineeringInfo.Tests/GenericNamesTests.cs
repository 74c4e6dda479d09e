using System.Collections.Generic;
using Xunit;

namespace Welbetor.IA.iPCS.CENTUMVP.ENG.Graphic.GrEngineeringInfo.Tests
{
    public class GenericNamesTests
    {
        [Fact]
        public void NamesOfAllComponentsComeBackOnceAndMalformedOnesAreLeftOut()
        {
            var window = new Window().Bind(Window.GenericName("$UNIT", "1:$UNIT=U100"), new Dictionary<uint, Welbetor.IA.iPCS.Platform.View.Graphic.GenericName.GenericName>
            {
                { 1, Window.GenericName("$TAG, $Valve", "1:$TAG=FIC100") },
                { 2, Window.GenericName("$tag, NOMARK, $TWO WORDS") },
            });
            var result = new PopulateResultData();

            Window.Run(new CountGenericNames(), window.FileInfo, result);

            Assert.Equal(new[] { "$TAG", "$VALVE" }, result.Data);
        }
    }
}
