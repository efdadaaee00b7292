/*
 * Checks that a command sent through TO_DEVICE$ is traced to the console as
 * ElteLor.SendMessage[...], with its carriage return written as \r.
 */
using System;
using System.IO;
using Xunit;

namespace Tests
{
    public class TraceTests
    {
        [Fact]
        public void SentCommand_TracedOnTheConsoleThroughTraceMsg()
        {
            using (Peer peer = new Peer())
            {
                Rig rig = new Rig(1, peer.GetPort());
                rig.Input("INITIALIZE");
                TextWriter console = Console.Out;
                StringWriter trace = new StringWriter();
                Console.SetOut(trace);
                try
                {
                    rig.Input("TO_DEVICE$ GTS 3");
                }
                finally
                {
                    // Restoring the console in finally keeps a failed Input from leaving it
                    // captured for other tests. Only output written while Input runs is caught.
                    Console.SetOut(console);
                }
                Assert.Contains("ElteLor.SendMessage[GTS 3\\r]", trace.ToString());
            }
        }
    }
}
