// Stand-in for the control system's runtime, namespace Crestron.Logos.SplusLibrary: the SIMPL+
// functions that the module calls.
using System.Threading;
using Crestron.Logos.SplusObjects;

namespace Crestron.Logos.SplusLibrary
{
    public static class Functions
    {
        public static int BoolToInt(bool value)
        {
            return value ? 1 : 0;
        }

        public static bool TestForTrue(int value)
        {
            return value != 0;
        }

        /// <summary>
        /// The output goes to 1 for time hundredths of a second, then back to 0.
        /// </summary>
        public static void Pulse(int time, DigitalOutput output)
        {
            output.Value = 1;
            Thread.Sleep(time * 10);
            output.Value = 0;
        }

        /// <summary>
        /// The 1-based position of the array element that changed; 0 for a signal not in an array.
        /// </summary>
        public static int GetLastModifiedArrayIndex(SignalEventArgs args)
        {
            return args.Signal.IsInArray ? (int)(args.Signal.Join - args.Signal.ArrayBaseJoin) + 1 : 0;
        }
    }
}
