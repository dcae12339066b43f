// Stand-in for the Silverlight plug-in runtime: the single UI thread, its queue and timers.
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;

namespace System.Windows.Threading
{
    public sealed class DispatcherOperation
    {
        internal DispatcherOperation(Delegate method, object[] args) { Method = method; Args = args; }
        internal Delegate Method { get; }
        internal object[] Args { get; }
    }

    /// <summary>A queue served by the UI loop; timers tick from the same loop.</summary>
    public sealed class Dispatcher
    {
        internal static readonly Dispatcher Main = new Dispatcher();

        private readonly Queue<DispatcherOperation> _queue = new Queue<DispatcherOperation>();
        private readonly List<DispatcherTimer> _timers = new List<DispatcherTimer>();
        private readonly Stopwatch _clock = Stopwatch.StartNew();
        private Thread _thread;

        internal TimeSpan Now { get { return _clock.Elapsed; } }

        /// <summary>
        /// Until Attach sets the thread, this stub grants access on any thread, unlike a
        /// Silverlight dispatcher, which grants it only on its own UI thread.
        /// </summary>
        public bool CheckAccess() { return _thread == null || _thread == Thread.CurrentThread; }

        public DispatcherOperation BeginInvoke(Action a) { return BeginInvoke((Delegate)a); }

        public DispatcherOperation BeginInvoke(Delegate d, params object[] args)
        {
            var op = new DispatcherOperation(d, args);
            lock (_queue)
            {
                _queue.Enqueue(op);
                Monitor.PulseAll(_queue);
            }
            return op;
        }

        internal void AddTimer(DispatcherTimer t)
        {
            lock (_queue)
            {
                if (!_timers.Contains(t)) _timers.Add(t);
                Monitor.PulseAll(_queue);
            }
        }

        internal void RemoveTimer(DispatcherTimer t)
        {
            lock (_queue) _timers.Remove(t);
        }

        /// <summary>Makes the calling thread the UI thread, with a SynchronizationContext that posts here.</summary>
        internal void Attach()
        {
            _thread = Thread.CurrentThread;
            SynchronizationContext.SetSynchronizationContext(new DispatcherSynchronizationContext(this));
        }

        /// <summary>Serves the queue and the due timers until the token is cancelled.</summary>
        internal void Run(CancellationToken token)
        {
            while (!token.IsCancellationRequested)
            {
                RunOnce();
                lock (_queue)
                {
                    if (_queue.Count > 0) continue;
                    TimeSpan wait = TimeSpan.FromMilliseconds(50);
                    foreach (var t in _timers)
                    {
                        var left = t.Due - Now;
                        if (left < wait) wait = left;
                    }
                    if (wait > TimeSpan.Zero) Monitor.Wait(_queue, wait);
                }
            }
        }

        /// <summary>One turn: the operations queued so far, then the timers due now.</summary>
        internal void RunOnce()
        {
            List<DispatcherOperation> ops;
            lock (_queue)
            {
                ops = new List<DispatcherOperation>(_queue);
                _queue.Clear();
            }
            foreach (var op in ops) Guard(() => op.Method.DynamicInvoke(op.Args));

            List<DispatcherTimer> due;
            var now = Now;
            lock (_queue) due = _timers.FindAll(t => t.Due <= now);
            due.Sort((a, b) => a.Due.CompareTo(b.Due));
            foreach (var t in due)
            {
                if (!t.IsEnabled || t.Due > now) continue;
                t.Due = now + t.Interval;
                Guard(t.RaiseTick);
            }
        }

        /// <summary>An exception from a handler goes to Application.UnhandledException.</summary>
        internal static void Guard(Action action)
        {
            try
            {
                action();
            }
            catch (Exception ex)
            {
                if (ex is System.Reflection.TargetInvocationException && ex.InnerException != null) ex = ex.InnerException;
                var app = Application.Current;
                bool handled = app != null && app.RaiseUnhandledException(ex);
                Hosting.PlugIn.ReportException(ex, handled);
            }
        }
    }

    internal sealed class DispatcherSynchronizationContext : SynchronizationContext
    {
        private readonly Dispatcher _dispatcher;
        internal DispatcherSynchronizationContext(Dispatcher dispatcher) { _dispatcher = dispatcher; }

        public override void Post(SendOrPostCallback d, object state) { _dispatcher.BeginInvoke(() => d(state)); }

        public override void Send(SendOrPostCallback d, object state)
        {
            if (_dispatcher.CheckAccess())
            {
                d(state);
                return;
            }
            using (var done = new ManualResetEventSlim())
            {
                _dispatcher.BeginInvoke(() => { try { d(state); } finally { done.Set(); } });
                done.Wait();
            }
        }

        public override SynchronizationContext CreateCopy() { return this; }
    }

    /// <summary>Start arms the timer for now + Interval; it ticks from the loop, the timer as sender, until stopped.</summary>
    public class DispatcherTimer
    {
        public TimeSpan Interval { get; set; }
        public bool IsEnabled { get; private set; }
        internal TimeSpan Due;

        public event EventHandler Tick;

        public void Start()
        {
            Due = Dispatcher.Main.Now + Interval;
            IsEnabled = true;
            Dispatcher.Main.AddTimer(this);
        }

        public void Stop()
        {
            IsEnabled = false;
            Dispatcher.Main.RemoveTimer(this);
        }

        internal void RaiseTick() { Tick?.Invoke(this, EventArgs.Empty); }
    }
}
