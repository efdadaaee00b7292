/*
 * Checks a CDT100 MKI (device type 0) through one UnitRig shared by the class. It covers phantom
 * power, CH32 LEDs and their 1-10 levels, presets, button messages, and that blue is never sent.
 * The tests share the Unit's state, so each first sets the state it relies on.
 */
using Xunit;

namespace Tests
{
    /// <summary>
    /// A CDT100 MKI (DEVICE_TYPE 0), initialised once for the class.
    /// </summary>
    public class Mk1Tests : IClassFixture<Mk1Rig>
    {
        private Mk1Rig myRig;

        public Mk1Tests(Mk1Rig rig)
        {
            myRig = rig;
        }

        [Fact]
        public void Phantom_AllThenOneChannel()
        {
            myRig.Ensure("PHANTOM_ALL_OFF", "PHANTOM_FB[4]", "0");
            myRig.Expect("PHANTOM_ALL_ON", "PHANTOM_FB[1] = 1", "PHANTOM_FB[2] = 1", "PHANTOM_FB[3] = 1", "PHANTOM_FB[4] = 1");
            myRig.Expect("PHANTOM_OFF 3", "PHANTOM_FB[3] = 0");
            // Turning off channel 3 leaves channel 2 as the all-on step set it.
            Assert.Equal("1", myRig.Get("PHANTOM_FB[2]"));
        }

        [Fact]
        public void Ch32Leds_AllThenOneChannel()
        {
            myRig.Ensure("CH32_LED_R_ALL_OFF", "CH32_LED_R_FB[4]", "0");
            myRig.Expect("CH32_LED_R_ALL_ON", "CH32_LED_R_FB[1] = 1", "CH32_LED_R_FB[2] = 1", "CH32_LED_R_FB[3] = 1", "CH32_LED_R_FB[4] = 1");
            myRig.Expect("CH32_LED_R_OFF 4", "CH32_LED_R_FB[4] = 0");
            myRig.Ensure("CH32_LED_G_OFF 2", "CH32_LED_G_FB[2]", "0");
            myRig.Expect("CH32_LED_G_ON 2", "CH32_LED_G_FB[2] = 1");
        }

        [Fact]
        public void Ch32Levels_AllThenOneChannel()
        {
            myRig.Expect("CH32_LED_R_ALL_BRIGHT_LEVEL 5", "CH32_LED_R_BRIGHT_LEVEL_FB[1] = 5", "CH32_LED_R_BRIGHT_LEVEL_FB[4] = 5");
            myRig.Expect("CH32_LED_G_BRIGHT_LEVEL 2 7", "CH32_LED_G_BRIGHT_LEVEL_FB[2] = 7");
            // Level 5 for all channels goes out once, addressed to channel 0 and scaled by ten, as
            // R=50.
            Assert.Contains("SCH32B 0 R=50", myRig.GetCommands());
        }

        [Fact]
        public void Ch32Level_OutsideOneToTen_NotStored()
        {
            myRig.Ensure("CH32_LED_G_BRIGHT_LEVEL 3 3", "CH32_LED_G_BRIGHT_LEVEL_FB[3]", "3");
            // 12 is still sent, as G=120, which the Unit accepts, yet the feedback keeps 3. The
            // Expect after it lets that reply be handled before the checks run.
            myRig.Input("CH32_LED_G_BRIGHT_LEVEL 3 12");
            myRig.Expect("CH32_LED_G_BRIGHT_LEVEL 1 2", "CH32_LED_G_BRIGHT_LEVEL_FB[1] = 2");
            Assert.Contains("SCH32B 3 G=120", myRig.GetCommands());
            Assert.Equal("3", myRig.Get("CH32_LED_G_BRIGHT_LEVEL_FB[3]"));
        }

        [Fact]
        public void PresetSave_PulsesPresetSaved()
        {
            myRig.Expect("PRESET_SAVE", "PRESET_SAVED = 1", "PRESET_SAVED = 0");
        }

        [Fact]
        public void PresetLoad_BringsBackTheSavedState()
        {
            myRig.Ensure("CH32_LED_G_ON 4", "CH32_LED_G_FB[4]", "1");
            myRig.Expect("PRESET_SAVE", "PRESET_SAVED = 0");
            myRig.Ensure("CH32_LED_G_OFF 4", "CH32_LED_G_FB[4]", "0");
            // LOAD 0 copies back the channels the Unit stored at SAVE 0, so green on channel 4
            // comes back on.
            myRig.Expect("PRESET_LOAD", "CH32_LED_G_FB[4] = 1");
        }

        [Fact]
        public void ButtonMessage_SetsCh32ButtonOfItsChannel()
        {
            // On an MKI the number after B is the channel, so B2 sets channel 2's button and
            // channel 1 stays 0.
            myRig.Expect(() => myRig.Unit.SendMessage("BSTATUS B2=1"), "CH32_BUTTON_FB[2] = 1");
            Assert.Equal("0", myRig.Get("CH32_BUTTON_FB[1]"));
        }

        [Fact]
        public void BlueOnMki_NotSent()
        {
            myRig.Input("TS_LED_B_ALL_ON");
            // The arm round trip gives any command the blue input queued time to reach the Unit
            // before the check.
            myRig.Expect("ARM_C_MIC_UP", "ARM_C_MIC_FB = 1");
            Assert.DoesNotContain(myRig.GetCommands(), command => command.Contains("B="));
        }
    }
}
