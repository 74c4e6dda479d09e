/*
 * Checks the modifier conditions that CountModifiers collects after generic names are replaced.
 * TotalModifiers keeps every condition of each component in window order, and Modifiers keeps each
 * distinct text once. The helper runs the task on the searched FileInfo, so the binding resolver
 * is built before the task runs.
 */
using Xunit;

namespace Welbetor.IA.iPCS.CENTUMVP.ENG.Graphic.GrEngineeringInfo.Tests
{
    public class ModifiersTests
    {
        private static PopulateResultModifiers Modifiers(Window window)
        {
            var result = new PopulateResultModifiers();
            Window.Run(new CountModifiers(), window.Searched(), result);
            return result;
        }

        [Fact]
        public void EveryReplacedExpressionIsTotalledAndEachDistinctOneCountedOnce()
        {
            var window = new Window()
                .Local(1, Window.GenericName("$TAG", "1:$TAG=FIC100"))
                .Modifier(1, "$TAG.PV > 10")
                .Modifier(1, "ALARM.PV == 1")
                .Local(2, Window.GenericName("$TAG", "1:$TAG=TIC200"))
                .Modifier(2, "@GN($TAG).PV > 10")
                .Modifier(2, "ALARM.PV == 1");

            var result = Modifiers(window);

            Assert.Equal(new[] { "FIC100.PV > 10", "ALARM.PV == 1", "TIC200.PV > 10", "ALARM.PV == 1" }, result.TotalModifiers);
            // ALARM.PV == 1 appears in both components, so it is in the total twice but in the
            // distinct list once. $TAG and @GN($TAG) are each replaced by their own component's
            // binding.
            Assert.Equal(new[] { "FIC100.PV > 10", "ALARM.PV == 1", "TIC200.PV > 10" }, result.Modifiers);
        }

        [Fact]
        public void AnUnboundGenericNameBecomesADummyTagOfItsOwn()
        {
            var window = new Window()
                .Local(1, Window.GenericName("$A, $B"))
                .Modifier(1, "$A.PV > @GN($B).PV")
                .Local(2, Window.GenericName("$b"))
                .Modifier(2, "$b.PV == 1");

            // With no binding, each distinct name, case ignored, gets a numbered dummy tag shared
            // across the window. $A takes 1 and $B takes 2, and component 2's $b reuses 2.
            Assert.Equal(new[] { "GRINTERNAL_RESCNT_DUMMY_1.PV > GRINTERNAL_RESCNT_DUMMY_2.PV", "GRINTERNAL_RESCNT_DUMMY_2.PV == 1" },
                Modifiers(window).TotalModifiers);
        }

        [Fact]
        public void AnEmptyLocalBindingFallsBackToTheGlobalOne()
        {
            var window = new Window()
                .Global(Window.GenericName("$TAG", "1:$TAG=GLOBAL1"))
                .Local(1, Window.GenericName("$TAG", "1:$TAG="))
                .Modifier(1, "$TAG.PV > 0");

            // The local binding of $TAG is empty, so the value GLOBAL1 from the global set 1 is
            // used instead.
            Assert.Equal(new[] { "GLOBAL1.PV > 0" }, Modifiers(window).Modifiers);
        }

        [Fact]
        public void TheDefaultSetIsTheGlobalDefaultElseTheLowestSet()
        {
            var global = Window.GenericName("");
            global.DefaultSet = 2;
            var withGlobalDefault = new Window()
                .Global(global)
                .Local(1, Window.GenericName("$TAG", "1:$TAG=A1", "2:$TAG=A2"))
                .Modifier(1, "$TAG.PV");
            var withoutDefault = new Window()
                .Local(1, Window.GenericName("$TAG", "3:$TAG=B3", "2:$TAG=B2"))
                .Modifier(1, "$TAG.PV");

            // The global DefaultSet of 2 picks A2 from the local sets. Without a default, sets 3
            // and 2 were added in that order, yet the lowest, 2, gives B2, so a set's position in
            // the list does not decide.
            Assert.Equal(new[] { "A2.PV" }, Modifiers(withGlobalDefault).Modifiers);
            Assert.Equal(new[] { "B2.PV" }, Modifiers(withoutDefault).Modifiers);
        }
    }
}
