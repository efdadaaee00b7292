/*
 * Rig hosts the module on loopback and records every output change in order as "name = value",
 * along with each output's latest value. Tests block on a monitor until a value or change appears.
 * UnitRig adds a Unit started on a free port, logs the commands the Unit receives and initialises
 * the module. Mk1Rig, Mk2Rig and C303Rig fix device types 0, 1 and 2.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;
using Device;
using Example;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The module as the example hosts it, with every output change it reports.
    /// </summary>
    public class Rig
    {
        /// <summary>
        /// Ensure waits this long; Expect waits four times as long, 20000 ms, for each change.
        /// </summary>
        public const int WAIT_MS = 5000;

        public ModuleHost Host { get; private set; }
        private List<string> myChanges = new List<string>();
        private Dictionary<string, string> myValues = new Dictionary<string, string>();

        public Rig(ushort deviceType, int remotePort, ushort adapterType = 0)
        {
            Host = new ModuleHost(deviceType, "127.0.0.1", (ushort)remotePort, adapterType);
            Host.OutputChanged += (name, value) =>
            {
                // The handler may run on another thread. The lock guards both collections, and
                // PulseAll wakes any Until waiting on them.
                lock (myChanges)
                {
                    myChanges.Add(name + " = " + value);
                    myValues[name] = value;
                    Monitor.PulseAll(myChanges);
                }
            };
        }

        public void Input(string line)
        {
            Host.Input(line);
        }

        /// <summary>
        /// The output's value now, "0" for one that never changed.
        /// </summary>
        public string Get(string name)
        {
            lock (myChanges)
                return myValues.TryGetValue(name, out string value) ? value : "0";
        }

        public bool Saw(string change)
        {
            lock (myChanges)
                return myChanges.Contains(change);
        }

        private void Until(Func<bool> done, string what, int ms)
        {
            Stopwatch watch = Stopwatch.StartNew();
            lock (myChanges)
            {
                while (!done())
                {
                    // The time left is counted from the first check, so all wake-ups together stay
                    // within ms. Monitor.Wait releases the lock so the handler can add changes in
                    // the meantime.
                    int left = ms - (int)watch.ElapsedMilliseconds;
                    Assert.True(left > 0, "Waited in vain for " + what);
                    Monitor.Wait(myChanges, left);
                }
            }
        }

        /// <summary>
        /// Gives the input, then waits until the output holds the value.
        /// </summary>
        public void Ensure(string input, string name, string value)
        {
            Input(input);
            // With no mark, this passes at once if the output already holds the value, without
            // waiting for the input's reply.
            Until(() => Get(name) == value, name + " = " + value, WAIT_MS);
        }

        public void Expect(string input, params string[] changes)
        {
            Expect(() => Input(input), changes);
        }

        /// <summary>
        /// Runs the action, then waits until each change (such as "PHANTOM_FB[2] = 1") has followed it.
        /// </summary>
        public void Expect(Action action, params string[] changes)
        {
            int mark;
            // Only changes after this mark count, so a change already seen before the action
            // cannot satisfy the wait.
            lock (myChanges)
                mark = myChanges.Count;
            action();
            // Each change is searched for from the mark on its own, so the order of the changes is
            // not checked.
            foreach (string change in changes)
                Until(() => myChanges.IndexOf(change, mark) >= 0, change, WAIT_MS * 4);
        }
    }

    /// <summary>
    /// A module talking to the unit's stand-in on a free loopback port, initialised.
    /// </summary>
    public class UnitRig : Rig, IDisposable
    {
        public Unit Unit { get; private set; }
        private List<string> myCommands = new List<string>();

        /// <summary>
        /// The private constructor takes the started Unit so its bound port is known before the
        /// base Rig is built.
        /// </summary>
        public UnitRig(ushort deviceType) : this(StartUnit(), deviceType)
        {
        }

        private UnitRig(Unit unit, ushort deviceType) : base(deviceType, unit.GetPort())
        {
            Unit = unit;
            // Commands are logged from before INITIALIZE, so GetCommands lists the initialisation
            // commands first.
            Unit.CommandReceived += command => { lock (myCommands) myCommands.Add(command); };
            Expect("INITIALIZE", "IS_INITIALIZED = 1");
        }

        private static Unit StartUnit()
        {
            // Port 0 lets the socket take a free port, which GetPort gives after Start.
            Unit unit = new Unit("127.0.0.1", 0, "a");
            unit.Start();
            return unit;
        }

        public List<string> GetCommands()
        {
            lock (myCommands)
                return new List<string>(myCommands);
        }

        public void Dispose()
        {
            Unit.Stop();
        }
    }

    public class Mk1Rig : UnitRig
    {
        public Mk1Rig() : base(0)
        {
        }
    }

    public class Mk2Rig : UnitRig
    {
        public Mk2Rig() : base(1)
        {
        }
    }

    public class C303Rig : UnitRig
    {
        public C303Rig() : base(2)
        {
        }
    }
}
