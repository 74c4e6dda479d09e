/*
 * Checks the tag names and window names gathered from function links, overview and trend data,
 * modifiers and data items. TagNames runs ReplaceTagNames and ReplaceDataItemTagNames into one
 * list, then drops duplicates and sorts it. WindowNames runs ReplaceWindowNames alone and only
 * sorts, so a window name found twice would appear twice.
 */
using System.Linq;
using Welbetor.IA.iPCS.CENTUMVP.ENG.Graphic.GrEngineeringInfo.Data;
using Welbetor.IA.iPCS.CENTUMVP.HIS.Graphic.Components.Common;
using Xunit;

namespace Welbetor.IA.iPCS.CENTUMVP.ENG.Graphic.GrEngineeringInfo.Tests
{
    public class TagAndWindowNamesTests
    {
        private static string[] TagNames(Window window)
        {
            return window.Count(new ReplaceTagNames(), new ReplaceDataItemTagNames()).Distinct().OrderBy(name => name).ToArray();
        }

        private static string[] WindowNames(Window window)
        {
            return window.Count(new ReplaceWindowNames()).OrderBy(name => name).ToArray();
        }

        [Fact]
        public void TagNamesOfFunctionLinksOverviewsModifiersDataItemsAndEveryBindingSet()
        {
            var window = new Window()
                .FunctionLink(1, "type=callWindow;target=SummaryDetailsByTag;parameter=FIC100")
                .ComponentData(2, new OverviewData(TargetType.Area, default(FirstLineDisplayType), "AREA01", "", false))
                .Modifier(3, "TIC200", "ColorChange:CM")
                .DataLink(4, "LIC300.PV")
                .Local(5, Window.GenericName("$TAG", "1:$TAG=PIC400", "2:$TAG=PIC401"))
                .FunctionLink(5, "type=callWindow;target=SEBOL;parameter=$TAG");

            // Every binding set counts here, so the SEBOL link's $TAG gives both PIC400 and
            // PIC401, unlike data items, which take a single set. The Area overview's target
            // AREA01, the modifier's condition tag TIC200 and the tag part of LIC300.PV are
            // counted too.
            Assert.Equal(new[] { "AREA01", "FIC100", "LIC300", "PIC400", "PIC401", "TIC200" }, TagNames(window));
        }

        [Fact]
        public void WindowNamesOfViewSwitchesCallFramesAndTrendGroups()
        {
            var window = new Window()
                .FunctionLink(1, "type=viewSwitchInFrame;target=DisplayByWindowName;parameter=GR0001")
                .FunctionLink(2, "type=callFrame;frameType=InPanel;view1=GR0002;view2=GR0003;view3=GR0009")
                .ComponentData(3, new TrendData(TrendType.TrendGroup, "", "", "TG0001"));

            // A call frame's view1 and view2 count but view3's GR0009 does not. The trend group's
            // TG0001 counts as a window name.
            Assert.Equal(new[] { "GR0001", "GR0002", "GR0003", "TG0001" }, WindowNames(window));
        }

        [Fact]
        public void NamesThatAreNotValidTagOrWindowNamesAreDropped()
        {
            var window = new Window()
                .FunctionLink(1, "type=callWindow;target=SEBOL;parameter=FIC 100")
                .FunctionLink(2, "type=callWindow;target=SEBOL;parameter=%AN0001")
                .FunctionLink(3, "type=callWindow;target=SEBOL;parameter=UNIT@BATCHID")
                .FunctionLink(4, "type=viewSwitchInFrame;target=DisplayByWindowName;parameter=%GR01")
                .FunctionLink(5, "type=callFrame;frameType=InWindow;view1=GR-01")
                .ComponentData(6, new TrendData(TrendType.TrendGroup, "", "", "GR 01"));

            // Only %AN0001 is kept as a tag: FIC 100 has a space, and UNIT@BATCHID is left out as
            // well. As window names, %GR01 and the trend's GR 01 are dropped, while GR-01 is kept.
            Assert.Equal(new[] { "%AN0001" }, TagNames(window));
            Assert.Equal(new[] { "GR-01" }, WindowNames(window));
        }

        [Fact]
        public void CallWindowAndViewSwitchTargetsUpToAccumulatedValueDisplayAndSebolNameTags()
        {
            var window = new Window()
                .FunctionLink(1, "type=callWindow;target=AccumulatedValueDisplay;parameter=FIC100")
                .FunctionLink(2, "type=viewSwitchInFrame;target=AccumulatedValueDisplay;parameter=TIC200")
                .FunctionLink(3, "type=viewSwitchInFrame;target=SEBOL;parameter=LIC300")
                .FunctionLink(4, "type=callWindow;target=DisplayByWindowName;parameter=GR0001");

            // The AccumulatedValueDisplay and SEBOL targets name tags whether they are called or
            // switched in a frame. DisplayByWindowName gives a window name, not a tag.
            Assert.Equal(new[] { "FIC100", "LIC300", "TIC200" }, TagNames(window));
            Assert.Equal(new[] { "GR0001" }, WindowNames(window));
        }

        [Fact]
        public void OthersNamesTheTagOfAnOpenCommand()
        {
            var window = new Window()
                .FunctionLink(1, "type=others;parameter=o FIC100 TUN")
                .FunctionLink(2, "type=others;parameter= O TIC200 ")
                .FunctionLink(3, "type=others;parameter=O LIC300 XYZ")
                .FunctionLink(4, "type=others;parameter=X PIC400");

            // The O command is matched in either case, and surrounding spaces are ignored. A third
            // word TUN is accepted but XYZ is not, and the command X names no tag.
            Assert.Equal(new[] { "FIC100", "TIC200" }, TagNames(window));
        }
    }
}
