/*
 * Checks initialisation: what an MKII reports and sends first, that adapter type 5 is refused with
 * nothing sent, and that an MKI which stops answering is marked uninitialised and is initialised
 * again once it answers.
 */
using Xunit;

namespace Tests
{
    public class InitializeTests
    {
        [Fact]
        public void Initialize_ReportsAddressesAndFirstFeedback()
        {
            using (Mk2Rig rig = new Mk2Rig())
            {
                Assert.Equal("127.0.0.1", rig.Get("IP_ADDRESS$"));
                Assert.Equal("a", rig.Get("SWITCH_ADDRESS$"));
                // "a" is the switch address UnitRig gives the Unit, and 100 is the level each
                // colour starts at, read back by GRGB 0.
                Assert.Equal("100", rig.Get("TS_LED_B_BRIGHT_LEVEL_FB[4]"));
                Assert.Equal(new[] { "VERSION", "SMKMD 2", "GAS", "QUERY", "GARMC", "GTS 0", "GRGB 0" }, rig.GetCommands().GetRange(0, 7).ToArray());
                // SASIP carries the driver's own port, which changes from run to run, so only its
                // start is checked.
                Assert.StartsWith("SASIP 127.0.0.1:", rig.GetCommands()[7]);
            }
        }

        [Fact]
        public void Initialize_AdapterTheSystemLacks_InvalidAdapterAndNothingSent()
        {
            using (Peer peer = new Peer())
            {
                Rig rig = new Rig(1, peer.GetPort(), 5);
                rig.Expect("INITIALIZE", "INVALID_ADAPTER = 1");
                rig.Input("PHANTOM_ON 1");
                Assert.Null(peer.Receive(500));
            }
        }

        [Fact]
        public void ThreeMissedReplies_Reconnect_ThenInitialisedAgain()
        {
            using (Mk1Rig rig = new Mk1Rig())
            {
                // Stopping the Unit closes its socket, so the phantom command gets no reply. Start
                // binds the same port again because the Unit kept the port it was first given.
                rig.Expect(() => { rig.Unit.Stop(); rig.Input("PHANTOM_ON 1"); }, "IS_INITIALIZED = 0");
                rig.Expect(() => rig.Unit.Start(), "IS_INITIALIZED = 1");
            }
        }
    }
}
