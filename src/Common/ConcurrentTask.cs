using Dotnet.Commons.Logging;
using System;
using System.Threading;

namespace Welbetor.IA.iPCS.CENTUMVP.ENG.Graphic.GrEngineeringInfo.Common
{
    /// <summary>
    /// Each instance owns one Thread, and Thread.Start works only once, so calling Execute a second
    /// time on the same instance throws.
    /// </summary>
    public abstract class ConcurrentTask<T, U> : Task<T, U>
    {

        private AutoResetEvent doneEvent;
        private Thread backgroundThread;
        private bool cancellationPending;
        private string errorMessage;

        protected abstract void ExecuteConcurrentTask(T data, U result);

        public string ErrorMessage { get { return this.errorMessage; } }
        /// <summary>
        /// Default constructor, creates an independent task.
        /// </summary>
        public ConcurrentTask()
            : this(null)
        {
        }

        /// <summary>
        /// Full constructor. Sets the access to the successive task.
        /// </summary>
        public ConcurrentTask(Task<T, U> next)
            : base(next)
        {
            this.doneEvent = new AutoResetEvent(false);

            backgroundThread = new Thread(DoWork);
            backgroundThread.IsBackground = true;
            // STA must be set before Start; it cannot be changed after the thread begins.
            backgroundThread.SetApartmentState(ApartmentState.STA);
        }

        private void DoWork(object param)
        {
            try
            {
                // The flag is only checked before the work starts; setting it later does not
                // interrupt ExecuteConcurrentTask.
                if (this.cancellationPending)
                {
                    return;
                }
                Parameter objectParameter = param as Parameter;
                this.ExecuteConcurrentTask(objectParameter.data, objectParameter.result);
            }
            catch (Exception ex)
            {
                Logger.Instance.Error("Error in ConcurrentTask", ex);
                // Errors are not rethrown; callers must check ErrorMessage after WaitToFinish.
                this.errorMessage = ex.Message;
                return;
            }
            finally
            {
                // Set runs on every path, including cancellation and failure, so waiters are
                // always released.
                this.doneEvent.Set();
            }
        }

        public void Reset()
        {
            // Cancellation is only requested while the thread is running, and the work checks the
            // flag only once at its start. The thread's Background flag is masked out.
            if ((this.backgroundThread.ThreadState & ~ThreadState.Background) == ThreadState.Running
                && !this.cancellationPending)
            {
                this.cancellationPending = true;
            }
        }

        public bool CanExecute()
        {
            // A thread in a state other than Running, for example WaitSleepJoin, also counts as
            // able to execute. The thread's Background flag is masked out.
            return (this.backgroundThread.ThreadState & ~ThreadState.Background) != ThreadState.Running;
        }

        public void WaitToFinish(int waitTime)
        {
            // A wait time of -1 (Timeout.Infinite) blocks until the work signals.
            if (!this.doneEvent.WaitOne(waitTime))
            {
                Logger.Instance.Warn("Concurrent task failed to finish.");
            }
        }

        /// <summary>
        /// Encapsulates the call to execute.
        /// Note: Override "ExecuteConcurrentTask".
        /// </summary>
        public sealed override void Execute(T data, U result)
        {
            // The per-run state is cleared before Start so the new thread never sees a previous
            // run's error or cancellation.
            this.doneEvent.Reset();
            this.errorMessage = String.Empty;
            this.cancellationPending = false;
            this.backgroundThread.Start(new Parameter(data, result));
        }

        private class Parameter
        {
            public T data;
            public U result;
            public Parameter(T data, U result)
            {
                this.data = data;
                this.result = result;
            }
        }
    }
}
