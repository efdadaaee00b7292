/*
 * Checks a CDT100 MKII (device type 1) through one shared UnitRig. It covers arm C, TS LEDs on and
 * off with their 0-255 levels, raw TO_DEVICE$ commands, and button numbering. Each test first
 * ensures the state it relies on.
 */
using Xunit;

namespace Tests
{
    /// <summary>
    /// A CDT100 MKII (DEVICE_TYPE 1), initialised once for the class.
    /// </summary>
    public class Mk2Tests : IClassFixture<Mk2Rig>
    {
        private Mk2Rig myRig;

        public Mk2Tests(Mk2Rig rig)
        {
            myRig = rig;
        }

        [Fact]
        public void ArmC_UpThenDown()
        {
            myRig.Ensure("ARM_C_MIC_DOWN", "ARM_C_MIC_FB", "0");
            myRig.Expect("ARM_C_MIC_UP", "ARM_C_MIC_FB = 1");
            myRig.Expect("ARM_C_MIC_DOWN", "ARM_C_MIC_FB = 0");
        }

        [Fact]
        public void TsLeds_AllThenOneChannel()
        {
            myRig.Ensure("TS_LED_B_ALL_OFF", "TS_LED_B_FB[4]", "0");
            myRig.Expect("TS_LED_B_ALL_ON", "TS_LED_B_FB[1] = 1", "TS_LED_B_FB[2] = 1", "TS_LED_B_FB[3] = 1", "TS_LED_B_FB[4] = 1");
            myRig.Ensure("TS_LED_R_OFF 3", "TS_LED_R_FB[3]", "0");
            myRig.Expect("TS_LED_R_ON 3", "TS_LED_R_FB[3] = 1");
            myRig.Expect("TS_LED_G_ALL_ON", "TS_LED_G_FB[1] = 1", "TS_LED_G_FB[4] = 1");
        }

        [Fact]
        public void TsLevels_AllThenOneChannel()
        {
            myRig.Expect("TS_LED_R_ALL_BRIGHT_LEVEL 128", "TS_LED_R_BRIGHT_LEVEL_FB[1] = 128", "TS_LED_R_BRIGHT_LEVEL_FB[4] = 128");
            // MKII levels reach the feedback unscaled: 64 gives 64.
            myRig.Expect("TS_LED_B_BRIGHT_LEVEL 3 64", "TS_LED_B_BRIGHT_LEVEL_FB[3] = 64");
        }

        [Fact]
        public void TsLevel_SendsTheOtherColoursFromTheCachedState()
        {
            myRig.Ensure("TS_LED_G_BRIGHT_LEVEL 2 41", "TS_LED_G_BRIGHT_LEVEL_FB[2]", "41");
            myRig.Ensure("TS_LED_B_BRIGHT_LEVEL 2 42", "TS_LED_B_BRIGHT_LEVEL_FB[2]", "42");
            myRig.Expect("TS_LED_R_BRIGHT_LEVEL 2 43", "TS_LED_R_BRIGHT_LEVEL_FB[2] = 43");
            // SRGB sets all three colours at once, so the driver fills in green and blue from the
            // feedback it holds. Red 43, with the 41 and 42 set above, gives SRGB 2 43 41 42.
            Assert.Contains("SRGB 2 43 41 42", myRig.GetCommands());
            Assert.Equal("41", myRig.Get("TS_LED_G_BRIGHT_LEVEL_FB[2]"));
        }

        [Fact]
        public void ToDevice_ReachesTheUnitAndItsReplyTheFeedback()
        {
            myRig.Ensure("PHANTOM_OFF 2", "PHANTOM_FB[2]", "0");
            // The reply to the raw PP updates the phantom feedback just as a reply to the driver's
            // own command would.
            myRig.Expect("TO_DEVICE$ PP 2 1", "PHANTOM_FB[2] = 1");
            Assert.Contains("PP 2 1", myRig.GetCommands());
        }

        [Fact]
        public void ButtonMessage_CountsThreeButtonsAChannel()
        {
            // With three buttons to a channel, B5 is channel (5-1)/3+1 = 2 and input (5-1)%3+1 =
            // 2. The Unit counts this way because initialisation sent SMKMD 2.
            myRig.Expect(() => myRig.Unit.SendMessage("BSTATUS B5=1"), "TS_BUTTON_IN2_FB[2] = 1");
            Assert.Equal("0", myRig.Get("TS_BUTTON_IN1_FB[2]"));
            Assert.Equal("0", myRig.Get("TS_BUTTON_IN2_FB[1]"));
        }
    }
}
