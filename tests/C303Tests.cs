/*
 * Checks a C303D (device type 2) through one initialised UnitRig that xUnit shares across every
 * test of the class. The Unit therefore keeps its LED state between tests, so each test first sets
 * a known starting value with Ensure before it expects a change.
 */
using Xunit;

namespace Tests
{
    /// <summary>
    /// A C303D (DEVICE_TYPE 2), initialised once for the class.
    /// </summary>
    public class C303Tests : IClassFixture<C303Rig>
    {
        private C303Rig myRig;

        public C303Tests(C303Rig rig)
        {
            myRig = rig;
        }

        [Fact]
        public void C303Leds_OnThenOff()
        {
            // Red is turned off first because an earlier test may have left it on, and Expect
            // counts only changes made after its input.
            myRig.Ensure("C303_LED_R_OFF", "C303_LED_R_FB", "0");
            myRig.Expect("C303_LED_R_ON", "C303_LED_R_FB = 1");
            myRig.Expect("C303_LED_G_ON", "C303_LED_G_FB = 1");
            myRig.Expect("C303_LED_B_ON", "C303_LED_B_FB = 1");
            myRig.Expect("C303_LED_R_OFF", "C303_LED_R_FB = 0");
        }

        [Fact]
        public void C303Levels()
        {
            myRig.Expect("C303_LED_R_BRIGHT_LEVEL 4", "C303_LED_R_BRIGHT_LEVEL_FB = 4");
            myRig.Expect("C303_LED_G_BRIGHT_LEVEL 6", "C303_LED_G_BRIGHT_LEVEL_FB = 6");
            myRig.Expect("C303_LED_B_BRIGHT_LEVEL 8", "C303_LED_B_BRIGHT_LEVEL_FB = 8");
            // The driver scales the 1-10 level by ten and addresses channel 1, so level 8 goes out
            // as STSB 1 B=80.
            Assert.Contains("STSB 1 B=80", myRig.GetCommands());
        }

        [Fact]
        public void PhantomAndPresetsOnC303D_NotSent()
        {
            myRig.Input("PHANTOM_ALL_ON");
            myRig.Input("PRESET_SAVE");
            myRig.Ensure("C303_LED_G_OFF", "C303_LED_G_FB", "0");
            // This round trip follows the phantom and preset inputs, which gives any command they
            // queued time to reach the Unit before the received commands are checked.
            myRig.Expect("C303_LED_G_ON", "C303_LED_G_FB = 1");
            Assert.DoesNotContain(myRig.GetCommands(), command => command.StartsWith("PP") || command.StartsWith("SAVE"));
        }
    }
}
