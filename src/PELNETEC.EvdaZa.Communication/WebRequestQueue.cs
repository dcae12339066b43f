namespace PELNETEC.EvdaZa.Communication
{
    using System;
    using System.Collections.Generic;
    using System.Windows.Threading;

    using PELNETEC.EvdaZa.Common;

    /// <summary>
    /// The web service calls of both SOAP clients, first in, first out, with one call in flight at
    /// a time. <see cref="Add"/> queues a call and starts it when nothing is in flight;
    /// <see cref="Execute"/>, called on each completion, ends the call in flight and starts the next.
    /// Calls wait while the clients are not created yet.
    /// </summary>
    public class WebRequestQueue
    {
        private readonly Queue<WebRequest> _waiting = new Queue<WebRequest>();
        private readonly object _sync = new object();
        private WebRequest _inFlight;
        private DispatcherTimer _clientWaitTimer;

        /// <summary>Queues the call; it starts at once when no other call is in flight.</summary>
        public void Add(WebRequest request)
        {
            lock (_sync)
            {
                _waiting.Enqueue(request);
            }
            SendNext();
        }

        /// <summary>The call in flight has completed (with this error, or null); the next one starts.</summary>
        public void Execute(Exception error)
        {
            if (error != null)
            {
                ExceptionHandler.HandleException(error);
            }
            lock (_sync)
            {
                _inFlight = null;
            }
            SendNext();
        }

        private void SendNext()
        {
            while (true)
            {
                WebRequest next;
                lock (_sync)
                {
                    if (_inFlight != null || _waiting.Count == 0)
                    {
                        return;
                    }
                    if (HandleRequest.Umasclient == null || HandleRequest.EthernetClient == null)
                    {
                        WaitForClients();
                        return;
                    }
                    next = _inFlight = _waiting.Dequeue();
                }
                try
                {
                    next.Send();
                    return;
                }
                catch (Exception ex)
                {
                    // A call that fails to start never completes, so it counts as done.
                    ExceptionHandler.HandleException(ex);
                    lock (_sync)
                    {
                        _inFlight = null;
                    }
                }
            }
        }

        /// <summary>Looks again in a second; HandleRequest retries creating the clients as often.</summary>
        private void WaitForClients()
        {
            if (_clientWaitTimer == null)
            {
                _clientWaitTimer = new DispatcherTimer { Interval = TimeSpan.FromSeconds(1) };
                _clientWaitTimer.Tick += (sender, e) =>
                {
                    _clientWaitTimer.Stop();
                    SendNext();
                };
            }
            if (!_clientWaitTimer.IsEnabled)
            {
                _clientWaitTimer.Start();
            }
        }
    }
}
