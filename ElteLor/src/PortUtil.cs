/*
 * Hands out local port numbers from one shared static counter, one per call.
 */
using Crestron.SimplSharp;
using System.Threading;

namespace ElteLor
{
    public class PortUtil
    {
        private static int _ipPort = 60000;

        public static  int GetNextLocalPort()
        {
                // Atomic increment gives concurrent callers distinct values; the first call
                // returns 60001.
                return Interlocked.Increment(ref _ipPort);
        }
    }
}
