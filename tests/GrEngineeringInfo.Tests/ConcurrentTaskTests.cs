/*
 * Checks that a ConcurrentTask refuses a second run while its background work is still going.
 * BusyTask spins until Stop is set, and the test waits for Started before it asks CanExecute. It
 * then releases the loop and waits for the thread.
 */
using Welbetor.IA.iPCS.CENTUMVP.ENG.Graphic.GrEngineeringInfo.Common;
using Xunit;

namespace Welbetor.IA.iPCS.CENTUMVP.ENG.Graphic.GrEngineeringInfo.Tests
{
    public class ConcurrentTaskTests
    {
        /// <summary>Keeps its background thread running until told to stop.</summary>
        private sealed class BusyTask : ConcurrentTask<object, object>
        {
            /// <summary>
            /// Both flags are volatile, so each thread's spinning loop sees the other thread's
            /// write.
            /// </summary>
            public volatile bool Started;
            public volatile bool Stop;

            protected override void ExecuteConcurrentTask(object data, object result)
            {
                Started = true;
                while (!Stop)
                {
                }
            }
        }

        [Fact]
        public void ATaskCannotExecuteWhileItsThreadIsRunning()
        {
            var task = new BusyTask();
            Assert.True(task.CanExecute());

            task.Execute(null, null);
            while (!task.Started)
            {
            }
            Assert.False(task.CanExecute());

            // Without setting Stop, the background loop would never end and WaitToFinish would
            // never return.
            task.Stop = true;
            task.WaitToFinish(-1);
        }
    }
}
