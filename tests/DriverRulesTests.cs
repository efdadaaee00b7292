/*
 * Drives the driver against a Peer, a bare socket whose replies each test writes by hand. The
 * tests check that a reply split over two datagrams is parsed once, that a NACK changes nothing,
 * and that only one command is in flight until its reply or a timeout. They also check how
 * single-channel level replies map to feedback for each device type. Each test makes its own Peer
 * and Rig, so no state is shared between tests.
 */
using System.Threading;
using System.Threading.Tasks;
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
                // This half lacks Peer.END, so the driver must hold it until the rest arrives; Saw
                // below fails if the half had been parsed alone and set the feedback to 0.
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
                // Get also gives "0" for an output that never changed, so this proves only that
                // the NACK set no other value.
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
                // SARMC 1 gets no reply. Nothing may follow within 1000 ms, and SARMC 0 must come
                // within the next 2000 ms, so the driver holds the next command until a timeout of
                // between about one and three seconds.
                Assert.Null(peer.Receive(1000));
                Assert.Equal("SARMC 0", peer.Receive(2000));
            }
        }

        [Fact]
        public async Task ReplyHandledBeforeTheSendReturns_NextCommandGoesAtOnce()
        {
            using (Peer peer = new Peer())
            {
                ManualResetEventSlim handled = new ManualResetEventSlim();
                ElteLor.ElteLor driver = new ElteLor.ElteLor();
                driver.InvalidAdapter = state => { };
                driver.UpdateFB = state => handled.Set();
                // The send of PP 1 1 returns only once its reply has been handled.
                driver.SendTrace = msg => { if (msg.ToString().StartsWith("ElteLor.SendMessage[PP 1 1")) handled.Wait(Rig.WAIT_MS); };
                driver.Reinit(0, "127.0.0.1", (ushort)peer.GetPort(), 0);
                Task reply = Task.Run(() => { peer.Receive(); peer.Reply("ACK PP 1 1" + Peer.END); });
                // The reply task answers while this send is still blocked in SendTrace, so the
                // reply is handled before the send returns.
                driver.SetPhantomOn(1);
                await reply;
                driver.SetPhantomOn(2);
                // 1000 ms is shorter than the wait the timeout test shows, so this passes only if
                // the handled reply freed the queue.
                Assert.Equal("PP 2 1", peer.Receive(1000));
            }
        }

        /// <summary>
        /// TO_DEVICE$ sends each get unchanged. MKI levels 30 and 40 come back divided by ten as 3
        /// and 4, MKII GRGB levels pass through as they are, and C303D levels 50, 60 and 70 become
        /// 5, 6 and 7 on outputs without a channel index.
        /// </summary>
        [Theory]
        [InlineData(0, "GCH32B 3", "ACK GCH32B 3 CH3R=30 G=40", "CH32_LED_R_BRIGHT_LEVEL_FB[3] = 3", "CH32_LED_G_BRIGHT_LEVEL_FB[3] = 4")]
        [InlineData(1, "GRGB 2", "ACK GRGB 2 CH2 10 20 30", "TS_LED_R_BRIGHT_LEVEL_FB[2] = 10", "TS_LED_G_BRIGHT_LEVEL_FB[2] = 20", "TS_LED_B_BRIGHT_LEVEL_FB[2] = 30")]
        [InlineData(2, "GTSB 1", "ACK GTSB 1 CH1 50 60 70", "C303_LED_R_BRIGHT_LEVEL_FB = 5", "C303_LED_G_BRIGHT_LEVEL_FB = 6", "C303_LED_B_BRIGHT_LEVEL_FB = 7")]
        public void SingleChannelLevelGet_UpdatesThatChannelsLevels(int deviceType, string command, string reply, params string[] levels)
        {
            using (Peer peer = new Peer())
            {
                Rig rig = new Rig((ushort)deviceType, peer.GetPort());
                rig.Input("INITIALIZE");
                rig.Input("TO_DEVICE$ " + command);
                Assert.Equal(command, peer.Receive());
                rig.Expect(() => peer.Reply(reply + Peer.END), levels);
            }
        }
    }
}
