/*
 * Checks the data items that CountDataItems gathers from a window's extracted data. DataItems runs
 * the task through Window.Count and sorts the list, so each test compares a sorted array and the
 * order in which items are found does not matter.
 */
using System.Collections.Generic;
using System.Linq;
using Xunit;

namespace Welbetor.IA.iPCS.CENTUMVP.ENG.Graphic.GrEngineeringInfo.Tests
{
    public class DataItemsTests
    {
        private static string[] DataItems(Window window)
        {
            return window.Count(new CountDataItems()).OrderBy(item => item).ToArray();
        }

        [Fact]
        public void ItemsOfDataLinksFunctionLinksModifiersAndGenericNamesAreCountedOnce()
        {
            var window = new Window()
                .Global(Window.GenericName(""))
                .DataLink(1, "FIC100.PV * 2 + fic100.pv")
                .FunctionLink(2, "type=instrumentCommand;dataItem=TIC200.SV")
                .Modifier(3, "LIC300.PV > 50", "Set:LIC300.SV")
                .Local(4, Window.GenericName("$TAG", "1:$TAG=PIC400", "2:$TAG=PIC401"))
                .DataLink(4, "@GN($TAG).PV");

            // FIC100.PV and fic100.pv are counted once, with case ignored. The modifier's
            // condition and its Set action both count. The global DefaultSet is 0, so the local
            // name takes its lowest set, 1, which gives PIC400.PV; set 2's PIC401 does not appear.
            // The empty global name adds nothing.
            Assert.Equal(new[] { "FIC100.PV", "LIC300.PV", "LIC300.SV", "PIC400.PV", "TIC200.SV" }, DataItems(window));
        }

        [Fact]
        public void ItemsThatFailTheSyntaxRulesAreDropped()
        {
            var window = new Window()
                .DataLink(1, "FIC100 + TIC200.PV + A.B.C.D + UNIT.RECIPE.ITEM + \"LIC300.PV\" + BAD!.PV");

            // FIC100 has no item and A.B.C.D has one part too many. The quoted LIC300.PV is left
            // out, and BAD! breaks the tag rule. Only the two-part and three-part items remain.
            Assert.Equal(new[] { "TIC200.PV", "UNIT.RECIPE.ITEM" }, DataItems(window));
        }

        [Fact]
        public void DialogCountsItsBlockPropertyIsLeftOutAndDataGivesItsItem()
        {
            var window = new Window()
                .DataLink(1, "@Dialog(\"FIC100\") + @Dialog(FIC200, 1) + @Property(\"TIC200.PV\", \"X\") + @Data(\"LIC300.PV\")");

            // @Dialog counts its tag as TAG.GRINTERNAL_RESCNT_DIALOG, whether the tag is quoted or
            // bare and with or without a second argument. @Property's quoted item gives nothing,
            // while @Data's quoted item is counted as it stands.
            Assert.Equal(new[] { "FIC100.GRINTERNAL_RESCNT_DIALOG", "FIC200.GRINTERNAL_RESCNT_DIALOG", "LIC300.PV" }, DataItems(window));
        }

        [Fact]
        public void BindingValuesJoinQuotedPartsAndKeepExpressionsOfItems()
        {
            var window = new Window()
                .Local(1, Window.GenericName("$TAG", "1:$TAG=\"FIC\" + \"100.PV\""))
                .DataLink(1, "@GN($TAG)")
                .Local(2, Window.GenericName("$SUM", "1:$SUM=A100.PV + B200.PV"))
                .DataLink(2, "@GN($SUM)");

            // Two quoted strings joined by + become the single item FIC100.PV, while a value made
            // of bare items keeps each of its items.
            Assert.Equal(new[] { "A100.PV", "B200.PV", "FIC100.PV" }, DataItems(window));
        }

        [Fact]
        public void ItemsAddedAsAListOrAnyOtherSequenceAreAllKept()
        {
            var extracted = new PopulateExtractData();
            extracted.Add(1, new List<string> { "FIC100.PV" });
            extracted.Add(1, new[] { "TIC200.PV" }.Select(item => item));

            // A List and a lazy LINQ sequence added under the same key both end up in Data[1], in
            // the order they were added.
            Assert.Equal(new[] { "FIC100.PV", "TIC200.PV" }, extracted.Data[1]);
        }
    }
}
