using Xunit;

namespace Tests
{
    /// <summary>
    /// The driver's queue and reply parsing against a bare socket that answers as each test says.
    /// </summary>
    public class DriverRulesTests
    {
        [Fact]
        public void ReplySplitOverTwoDatagrams_ParsedOnceWhole()
        {
            using (Peer peer = new Peer())
            {
                Rig rig = new Rig(0, peer.GetPort());
                rig.Input("INITIALIZE");
                rig.Input("PHANTOM_ON 1");
                Assert.Equal("PP 1 1", peer.Receive());
                peer.Reply("ACK PP 1 ");
                rig.Expect(() => peer.Reply("1" + Peer.END), "PHANTOM_FB[1] = 1");
                Assert.False(rig.Saw("PHANTOM_FB[1] = 0"));
            }
        }

        [Fact]
        public void Nack_ChangesNoState()
        {
            using (Peer peer = new Peer())
            {
                Rig rig = new Rig(0, peer.GetPort());
                rig.Input("INITIALIZE");
                rig.Input("PHANTOM_ON 1");
                rig.Input("PHANTOM_ON 2");
                Assert.Equal("PP 1 1", peer.Receive());
                peer.Reply("NACK PP 1 1" + Peer.END);
                Assert.Equal("PP 2 1", peer.Receive());
                Assert.Equal("0", rig.Get("PHANTOM_FB[1]"));
            }
        }

        [Fact]
        public void OneCommandInFlight_NextGoesAfterTheResponseTimeout()
        {
            using (Peer peer = new Peer())
            {
                Rig rig = new Rig(1, peer.GetPort());
                rig.Input("INITIALIZE");
                rig.Input("ARM_C_MIC_UP");
                rig.Input("ARM_C_MIC_DOWN");
                Assert.Equal("SARMC 1", peer.Receive());
                Assert.Null(peer.Receive(1000));
                Assert.Equal("SARMC 0", peer.Receive(2000));
            }
        }
    }
}
