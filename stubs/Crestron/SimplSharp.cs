// Stand-in for the control system's runtime, namespace Crestron.SimplSharp: only the members that
// the driver and the module call, written from those callers and doing the real work with .NET.
using System;
using System.Collections.Generic;
using System.Net;
using System.Threading;

namespace Crestron.SimplSharp
{
    public class SimplSharpString
    {
        private string myText;

        private SimplSharpString(string text)
        {
            myText = (text != null) ? text : string.Empty;
        }

        public static implicit operator SimplSharpString(string text)
        {
            return new SimplSharpString(text);
        }

        public override string ToString()
        {
            return myText;
        }
    }

    public delegate void CTimerCallbackFunction(object userSpecific);

    /// <summary>
    /// A one-shot timer: the callback runs once, on a pool thread, dueTime ms after construction.
    /// </summary>
    public class CTimer : IDisposable
    {
        private Timer myTimer;

        public CTimer(CTimerCallbackFunction callback, long dueTime)
        {
            myTimer = new Timer(state => callback(null), null, dueTime, Timeout.Infinite);
        }

        public void Stop()
        {
            myTimer.Change(Timeout.Infinite, Timeout.Infinite);
        }

        public void Dispose()
        {
            myTimer.Dispose();
        }
    }

    /// <summary>
    /// A bounded, thread-safe FIFO of objects.
    /// </summary>
    public class CrestronQueue
    {
        private Queue<object> myQueue = new Queue<object>();
        private int myCapacity;

        public CrestronQueue(int capacity)
        {
            myCapacity = capacity;
        }

        public bool IsEmpty
        {
            get { lock (myQueue) { return myQueue.Count == 0; } }
        }

        public bool TryToEnqueue(object item)
        {
            lock (myQueue)
            {
                if (myQueue.Count >= myCapacity)
                    return false;
                myQueue.Enqueue(item);
                return true;
            }
        }

        public object TryToDequeue()
        {
            lock (myQueue)
            {
                return (myQueue.Count > 0) ? myQueue.Dequeue() : null;
            }
        }
    }

    /// <summary>
    /// The control system's network adapters. Here the LAN adapter is this machine's loopback
    /// interface; no other adapter exists.
    /// </summary>
    public enum EthernetAdapterType
    {
        LanAdapter = 0
    }

    public static class CrestronEthernetHelper
    {
        public enum ETHERNET_PARAMETER_TO_GET
        {
            IpAddress = 3
        }

        /// <summary>
        /// Throws for an adapter type that this system lacks.
        /// </summary>
        public static short GetAdapterdIdForSpecifiedAdapterType(EthernetAdapterType adapterType)
        {
            if (!Enum.IsDefined(typeof(EthernetAdapterType), adapterType))
                throw new ArgumentException(string.Format("No adapter of type {0}", (int)adapterType));
            return (short)adapterType;
        }

        public static string GetEthernetParameter(ETHERNET_PARAMETER_TO_GET parameter, short adapterId)
        {
            if (parameter != ETHERNET_PARAMETER_TO_GET.IpAddress || adapterId != (short)EthernetAdapterType.LanAdapter)
                throw new ArgumentException(string.Format("No parameter {0} on adapter {1}", (int)parameter, adapterId));
            return IPAddress.Loopback.ToString();
        }
    }

    public class CCriticalSection
    {
    }

    public class CEvent
    {
        private AutoResetEvent myEvent = new AutoResetEvent(false);

        public void Close()
        {
            myEvent.Close();
        }

        public bool Reset()
        {
            return myEvent.Reset();
        }

        public bool Set()
        {
            return myEvent.Set();
        }

        public bool Wait(int timeOutInMs)
        {
            return myEvent.WaitOne(timeOutInMs);
        }
    }

    public class CMutex
    {
        private Mutex myMutex = new Mutex();

        public void Close()
        {
            myMutex.Close();
        }

        public void ReleaseMutex()
        {
            myMutex.ReleaseMutex();
        }

        public bool WaitForMutex()
        {
            return myMutex.WaitOne();
        }
    }
}
