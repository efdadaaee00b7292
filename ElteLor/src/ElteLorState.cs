/*
 * Caches one device's per-channel LED on/off and brightness, phantom and input states, plus one
 * arm value, two address strings and communication/initialization flags. Each per-channel array
 * has MAX_CHANNELS slots addressed by 1-based channel numbers. LED, brightness, phantom and arm
 * values start at 0xFFFF, which IsInitialized reads as "not yet reported"; setters overwrite them.
 * GetInitialized starts setup once: it sets the initializing flag, asks the owning ElteLor to set
 * the mode, then queues query commands on it through InitAllStates. ShallowCopy returns a snapshot
 * that shares the arrays with the original.
 */
using System;

namespace ElteLor
{
    /// <summary>
    /// Every per-channel accessor checks for a null array and a channel from 1 to MAX_CHANNELS.
    /// Invalid calls leave the state unchanged or return a default; they do not throw.
    /// </summary>
    public class ElteLorState
    {
        /// <summary>
        /// The owning driver. It receives traces, the mode change and queued commands.
        /// </summary>
        ElteLor myListener;
        /// <summary>
        /// Chooses which arrays IsInitialized checks and which brightness range the setters accept.
        /// </summary>
        ElteLor.DeviceTypes deviceType;
        /// <summary>
        /// On/off arrays hold 1 for on, 0 for off, and 0xFFFF until a value is set.
        /// </summary>
        private ushort[] RedLED;
        private ushort[] RedLEDBright;
        private ushort[] GreenLED;
        private ushort[] GreenLEDBright;
        private ushort[] BlueLED;
        private ushort[] BlueLEDBright;
        /// <summary>
        /// Input arrays start at 0 rather than 0xFFFF, so they read as off from the start.
        /// IsInitialized only checks that they are not null.
        /// </summary>
        private ushort[] InputCH32;
        private ushort[] InputTS1;
        private ushort[] InputTS2;
        private ushort[] InputTS3;
        private ushort[] Phantom;
        /// <summary>
        /// A single value for the whole device: 1 for up, 0 for down, 0xFFFF until set.
        /// </summary>
        private ushort ArmC;
        private string SwitchAddress;
        private string IPAddress;
        /// <summary>
        /// isInitialized is set and read only through SetIsInitialized and GetIsInitialized. The
        /// GetInitialized guard uses the array check IsInitialized() instead.
        /// </summary>
        private bool isCommunicating, isInitializing, isInitialized;

        /// <summary>
        /// With this constructor every array stays null. Getters then return 0 or the minimum
        /// brightness, setters do nothing, IsInitialized returns false, and myListener is null.
        /// </summary>
        public ElteLorState()
        {
        }

        /// <summary>
        /// Fills every field with its "unknown" value and keeps the address exactly as given, even
        /// if null. GetIPAddress turns null into an empty string.
        /// </summary>
        public ElteLorState(ElteLor listener, ElteLor.DeviceTypes deviceType, string address)
        {
            try
            {
                myListener = listener;
                this.deviceType = deviceType;
                // An array creation with both a size and an initializer needs a constant size
                // equal to the element count, so MAX_CHANNELS must be 4 for these lines to
                // compile.
                RedLED = new ushort[ElteLor.MAX_CHANNELS] { 0xFFFF, 0xFFFF, 0xFFFF, 0xFFFF };
                RedLEDBright = new ushort[ElteLor.MAX_CHANNELS] { 0xFFFF, 0xFFFF, 0xFFFF, 0xFFFF };
                GreenLED = new ushort[ElteLor.MAX_CHANNELS] { 0xFFFF, 0xFFFF, 0xFFFF, 0xFFFF };
                GreenLEDBright = new ushort[ElteLor.MAX_CHANNELS] { 0xFFFF, 0xFFFF, 0xFFFF, 0xFFFF };
                BlueLED = new ushort[ElteLor.MAX_CHANNELS] { 0xFFFF, 0xFFFF, 0xFFFF, 0xFFFF };
                BlueLEDBright = new ushort[ElteLor.MAX_CHANNELS] { 0xFFFF, 0xFFFF, 0xFFFF, 0xFFFF };
                InputCH32 = new ushort[ElteLor.MAX_CHANNELS] { 0x0, 0x0, 0x0, 0x0 };
                InputTS1 = new ushort[ElteLor.MAX_CHANNELS] { 0x0, 0x0, 0x0, 0x0 };
                InputTS2 = new ushort[ElteLor.MAX_CHANNELS] { 0x0, 0x0, 0x0, 0x0 };
                InputTS3 = new ushort[ElteLor.MAX_CHANNELS] { 0x0, 0x0, 0x0, 0x0 };
                Phantom = new ushort[ElteLor.MAX_CHANNELS] { 0xFFFF, 0xFFFF, 0xFFFF, 0xFFFF };
                ArmC = 0xFFFF;
                SwitchAddress = string.Empty;
                IPAddress = address;
                isCommunicating = false;
                isInitializing = false;
                isInitialized = false;
            }
            catch (Exception e)
            {
                myListener.SendTrace(string.Format("ElteLorState.Constructor.Exception[{0}]", e.Message));
            }
        }

        public void SetIsCommunicating(bool state)
        {
            isCommunicating = state;
        }

        public bool GetIsCommunicating()
        {
            return isCommunicating;
        }

        /// <summary>
        /// Restores the same sentinel values as the constructor but also clears both addresses to
        /// empty strings. The listener and device type are kept. The arrays are replaced with new
        /// ones, so a copy made earlier by ShallowCopy keeps the old arrays.
        /// </summary>
        public void ResetAllStates()
        {
            try
            {
                RedLED = new ushort[ElteLor.MAX_CHANNELS] { 0xFFFF, 0xFFFF, 0xFFFF, 0xFFFF };
                RedLEDBright = new ushort[ElteLor.MAX_CHANNELS] { 0xFFFF, 0xFFFF, 0xFFFF, 0xFFFF };
                GreenLED = new ushort[ElteLor.MAX_CHANNELS] { 0xFFFF, 0xFFFF, 0xFFFF, 0xFFFF };
                GreenLEDBright = new ushort[ElteLor.MAX_CHANNELS] { 0xFFFF, 0xFFFF, 0xFFFF, 0xFFFF };
                BlueLED = new ushort[ElteLor.MAX_CHANNELS] { 0xFFFF, 0xFFFF, 0xFFFF, 0xFFFF };
                BlueLEDBright = new ushort[ElteLor.MAX_CHANNELS] { 0xFFFF, 0xFFFF, 0xFFFF, 0xFFFF };
                InputCH32 = new ushort[ElteLor.MAX_CHANNELS] { 0x0, 0x0, 0x0, 0x0 };
                InputTS1 = new ushort[ElteLor.MAX_CHANNELS] { 0x0, 0x0, 0x0, 0x0 };
                InputTS2 = new ushort[ElteLor.MAX_CHANNELS] { 0x0, 0x0, 0x0, 0x0 };
                InputTS3 = new ushort[ElteLor.MAX_CHANNELS] { 0x0, 0x0, 0x0, 0x0 };
                Phantom = new ushort[ElteLor.MAX_CHANNELS] { 0xFFFF, 0xFFFF, 0xFFFF, 0xFFFF };
                ArmC = 0xFFFF;
                SetSwitchAddress(string.Empty);
                SetIPAddress(string.Empty);
                SetIsCommunicating(false);
                SetIsInitializing(false);
                SetIsInitialized(false);
            }
            catch (Exception e)
            {
                myListener.SendTrace(string.Format("ElteLorState.ResetAllStates.Exception[{0}]", e.Message));
            }
        }

        /// <summary>
        /// Starts initialization only when none is in progress and IsInitialized() is false. For
        /// example, the first call on a new state queues the queries, and a second call returns at
        /// once because isInitializing is now true. In this class only SetIsInitializing(false) or
        /// ResetAllStates clears that flag.
        /// </summary>
        public void GetInitialized()
        {
            try
            {
                if (!GetIsInitializing() && !IsInitialized())
                {
                    // The flag is set before SetMode and the queuing. A repeat call before the
                    // device replies therefore queues nothing more.
                    SetIsInitializing(true);
                    myListener.SetMode(deviceType);
                    InitAllStates();
                }
            }
            catch (Exception e)
            {
                myListener.SendTrace(string.Format("ElteLorState.GetInitialized.Exception[{0}]", e.Message));
            }
        }

        /// <summary>
        /// Queues the address, general and arm queries, then the per-channel queries for the device
        /// type. Nothing is queued if there is no listener.
        /// </summary>
        public void InitAllStates()
        {
            try
            {
                if (myListener != null)
                {
                    myListener.EnQueue(ElteLor.DEV_CMD_ADDRESS);
                    myListener.EnQueue(ElteLor.DEV_CMD_QUERY);
                    myListener.EnQueue(ElteLor.DEV_CMD_GET_ARM_C);
                    // Only CDT100mki gets the CH32 pair of queries. Every other type, including
                    // C303D, gets the TS and RGB queries. Each of these carries a trailing 0 after
                    // the separator.
                    if (deviceType == ElteLor.DeviceTypes.CDT100mki)
                    {
                        myListener.EnQueue(ElteLor.DEV_CMD_GET_CH32 + ElteLor.DEV_CMD_SEPERATOR + 0);
                        myListener.EnQueue(ElteLor.DEV_CMD_GET_CH32_B + ElteLor.DEV_CMD_SEPERATOR + 0);
                    }
                    else
                    {
                        myListener.EnQueue(ElteLor.DEV_CMD_GET_TS + ElteLor.DEV_CMD_SEPERATOR + 0);
                        myListener.EnQueue(ElteLor.DEV_CMD_GET_RGB + ElteLor.DEV_CMD_SEPERATOR + 0);
                    }
                }
            }
            catch (Exception e)
            {
                myListener.SendTrace(string.Format("ElteLorState.InitAllStates.Exception[{0}]", e.Message));
            }
        }

        /// <summary>
        /// Reports true only when every field that the device type relies on has left its 0xFFFF
        /// sentinel. Unknown device types always report false.
        /// </summary>
        public bool IsInitialized()
        {
            // CDT100mki checks red and green on/off and brightness, phantom and ArmC on every
            // channel. Blue and CH32 are not checked. For example, if every LED is reported but
            // ArmC is still 0xFFFF, the result is false.
            if (deviceType == ElteLor.DeviceTypes.CDT100mki)
            {
                if ((RedLED != null) && (RedLEDBright != null) && (GreenLED != null) && (GreenLEDBright != null) && (InputCH32 != null) && (Phantom != null))
                {
                    // ArmC is not per-channel, so checking it on each pass gives the same answer
                    // every time.
                    for (ushort i = 0; i < ElteLor.MAX_CHANNELS; i++)
                        if ((RedLED[i] == 0xFFFF) || (RedLEDBright[i] == 0xFFFF) || (GreenLED[i] == 0xFFFF) || (GreenLEDBright[i] == 0xFFFF) ||
                            (Phantom[i] == 0xFFFF) || (ArmC == 0xFFFF))
                            return false;
                    return true;
                }
                else
                    return false;
            }
            else if (deviceType == ElteLor.DeviceTypes.CDT100mkii)
            {
                // CDT100mkii adds the blue arrays to the CDT100mki checks. The three TS input
                // arrays are only checked for null.
                if ((RedLED != null) && (RedLEDBright != null) && (GreenLED != null) && (GreenLEDBright != null) && (BlueLED != null) && (BlueLEDBright != null) &&
                    (InputTS1 != null) && (InputTS2 != null) && (InputTS3 != null) && (Phantom != null))
                {
                    for (ushort i = 0; i < ElteLor.MAX_CHANNELS; i++)
                        if ((RedLED[i] == 0xFFFF) || (RedLEDBright[i] == 0xFFFF) || (GreenLED[i] == 0xFFFF) || (GreenLEDBright[i] == 0xFFFF) || (BlueLED[i] == 0xFFFF) || (BlueLEDBright[i] == 0xFFFF) ||
                            (Phantom[i] == 0xFFFF) || (ArmC == 0xFFFF))
                            return false;
                    return true;
                }
                else
                    return false;
            }
            else if (deviceType == ElteLor.DeviceTypes.C303D)
            {
                // C303D checks only index 1, which is channel 2, of the six LED arrays. Phantom
                // and ArmC do not count for this type.
                if ((RedLED != null) && (RedLEDBright != null) && (GreenLED != null) && (GreenLEDBright != null) && (BlueLED != null) && (BlueLEDBright != null))
                {
                    if ((RedLED[1] == 0xFFFF) || (RedLEDBright[1] == 0xFFFF) || (GreenLED[1] == 0xFFFF) || (GreenLEDBright[1] == 0xFFFF) ||
                        (BlueLED[1] == 0xFFFF) || (BlueLEDBright[1] == 0xFFFF))
                        return false;
                    return true;
                }
                else
                    return false;
            }
            else
                return false;
        }

        public void SetIsInitializing(bool state)
        {
            isInitializing = state;
        }

        public bool GetIsInitializing()
        {
            return isInitializing;
        }

        public void SetIsInitialized(bool state)
        {
            isInitialized = state;
        }

        /// <summary>
        /// Reads the stored flag, not IsInitialized(), and returns it as 1 or 0 instead of a bool.
        /// </summary>
        public ushort GetIsInitialized()
        {
            return isInitialized ? (ushort)1 : (ushort)0;
        }

        /// <summary>
        /// MemberwiseClone copies the array references. Element writes through setters on either
        /// object show in both, while ArmC, the flags and the strings are independent. If cloning
        /// throws, a fresh state with all sentinels is returned instead.
        /// </summary>
        public ElteLorState ShallowCopy()
        {
            try
            {
                return (ElteLorState)this.MemberwiseClone();
            }
            catch (Exception e)
            {
                myListener.SendTrace(string.Format("ElteLorState.ShallowCopy.Exception[{0}]", e.Message));
                return new ElteLorState(myListener, deviceType, IPAddress);
            }
        }

        /// <summary>
        /// Channels are 1-based. For example, channel 4 writes index 3, and channel 0 or 5 is
        /// ignored.
        /// </summary>
        public void SetLedRedStateOn(ushort channel)
        {
            if ((RedLED != null) && (channel > 0) && (channel <= ElteLor.MAX_CHANNELS))
                RedLED[channel - 1] = 1;
        }

        public void SetLedRedStateOff(ushort channel)
        {
            if ((RedLED != null) && (channel > 0) && (channel <= ElteLor.MAX_CHANNELS))
                RedLED[channel - 1] = 0;
        }

        public void SetLedRedStateOnAll()
        {
            // Loops over channels 1 to MAX_CHANNELS so each write goes through the same checks as
            // a single-channel call.
            for (ushort i = 1; i <= ElteLor.MAX_CHANNELS; i++)
                SetLedRedStateOn(i);
        }

        public void SetLedRedStateOffAll()
        {
            for (ushort i = 1; i <= ElteLor.MAX_CHANNELS; i++)
                SetLedRedStateOff(i);
        }

        /// <summary>
        /// Returns 0xFFFF if the channel was never reported. It returns 0 both for "off" and for an
        /// invalid channel or a null array.
        /// </summary>
        public ushort GetLedRedState(ushort channel)
        {
            return ((RedLED != null) && (channel > 0) && (channel <= ElteLor.MAX_CHANNELS)) ? RedLED[channel - 1] : (ushort)0;
        }

        /// <summary>
        /// A level outside the range for the device type is dropped and the old value is kept.
        /// CDT100mki and C303D use the MKI range; every other type uses the MKII range.
        /// </summary>
        public void SetLedRedStateBright(ushort channel, ushort level)
        {
            if ((RedLEDBright != null) && (channel > 0) && (channel <= ElteLor.MAX_CHANNELS))
            {
                if ((deviceType == ElteLor.DeviceTypes.CDT100mki) || (deviceType == ElteLor.DeviceTypes.C303D))
                {
                    if ((level >= ElteLor.MIN_BRIGHTNESS_MKI) && (level <= ElteLor.MAX_BRIGHTNESS_MKI))
                        RedLEDBright[channel - 1] = level;
                }
                else
                {
                    if ((level >= ElteLor.MIN_BRIGHTNESS_MKII) && (level <= ElteLor.MAX_BRIGHTNESS_MKII))
                        RedLEDBright[channel - 1] = level;
                }
            }
        }

        public void SetLedRedStateBrightAll(ushort level)
        {
            for (ushort i = 1; i <= ElteLor.MAX_CHANNELS; i++)
                SetLedRedStateBright(i, level);
        }

        /// <summary>
        /// The default for an invalid channel is the minimum of the device type's range. A channel
        /// that was never reported still returns 0xFFFF.
        /// </summary>
        public ushort GetLedRedStateBright(ushort channel)
        {
            ushort levelDefault;

            if ((deviceType == ElteLor.DeviceTypes.CDT100mki) || (deviceType == ElteLor.DeviceTypes.C303D))
                levelDefault = ElteLor.MIN_BRIGHTNESS_MKI;
            else
                levelDefault = ElteLor.MIN_BRIGHTNESS_MKII;

            return ((RedLEDBright != null) && (channel > 0) && (channel <= ElteLor.MAX_CHANNELS)) ? RedLEDBright[channel - 1] : levelDefault;
        }

        public void SetLedGreenStateOn(ushort channel)
        {
            if ((GreenLED != null) && (channel > 0) && (channel <= ElteLor.MAX_CHANNELS))
                GreenLED[channel - 1] = 1;
        }

        public void SetLedGreenStateOff(ushort channel)
        {
            if ((GreenLED != null) && (channel > 0) && (channel <= ElteLor.MAX_CHANNELS))
                GreenLED[channel - 1] = 0;
        }

        public void SetLedGreenStateOnAll()
        {
            for (ushort i = 1; i <= ElteLor.MAX_CHANNELS; i++)
                SetLedGreenStateOn(i);
        }

        public void SetLedGreenStateOffAll()
        {
            for (ushort i = 1; i <= ElteLor.MAX_CHANNELS; i++)
            {
                SetLedGreenStateOff(i);
            }
        }

        public ushort GetLedGreenState(ushort channel)
        {
            // As with red, 0 means either off or an invalid channel or array.
            return ((GreenLED != null) && (channel > 0) && (channel <= ElteLor.MAX_CHANNELS)) ? GreenLED[channel - 1] : (ushort)0;
        }

        /// <summary>
        /// Uses the same range split as red: the MKI range for CDT100mki and C303D, the MKII range
        /// for the rest.
        /// </summary>
        public void SetLedGreenStateBright(ushort channel, ushort level)
        {
            if ((GreenLEDBright != null) && (channel > 0) && (channel <= ElteLor.MAX_CHANNELS))
            {
                if ((deviceType == ElteLor.DeviceTypes.CDT100mki) || (deviceType == ElteLor.DeviceTypes.C303D))
                {
                    if ((level >= ElteLor.MIN_BRIGHTNESS_MKI) && (level <= ElteLor.MAX_BRIGHTNESS_MKI))
                        GreenLEDBright[channel - 1] = level;
                }
                else
                {
                    if ((level >= ElteLor.MIN_BRIGHTNESS_MKII) && (level <= ElteLor.MAX_BRIGHTNESS_MKII))
                        GreenLEDBright[channel - 1] = level;
                }
            }
        }

        public void SetLedGreenStateBrightAll(ushort level)
        {
            for (ushort i = 1; i <= ElteLor.MAX_CHANNELS; i++)
                SetLedGreenStateBright(i, level);
        }

        public ushort GetLedGreenStateBright(ushort channel)
        {
            ushort levelDefault;

            if ((deviceType == ElteLor.DeviceTypes.CDT100mki) || (deviceType == ElteLor.DeviceTypes.C303D))
                levelDefault = ElteLor.MIN_BRIGHTNESS_MKI;
            else
                levelDefault = ElteLor.MIN_BRIGHTNESS_MKII;

            // The default for an invalid channel follows the same device split as the green
            // brightness setter.
            return ((GreenLEDBright != null) && (channel > 0) && (channel <= ElteLor.MAX_CHANNELS)) ? GreenLEDBright[channel - 1] : levelDefault;
        }

        public void SetLedBlueStateOn(ushort channel)
        {
            if ((BlueLED != null) && (channel > 0) && (channel <= ElteLor.MAX_CHANNELS))
                BlueLED[channel - 1] = 1;
        }

        public void SetLedBlueStateOff(ushort channel)
        {
            if ((BlueLED != null) && (channel > 0) && (channel <= ElteLor.MAX_CHANNELS))
                BlueLED[channel - 1] = 0;
        }

        public void SetLedBlueStateOnAll()
        {
            for (ushort i = 1; i <= ElteLor.MAX_CHANNELS; i++)
                SetLedBlueStateOn(i);
        }

        public void SetLedBlueStateOffAll()
        {
            for (ushort i = 1; i <= ElteLor.MAX_CHANNELS; i++)
                SetLedBlueStateOff(i);
        }

        public ushort GetLedBlueState(ushort channel)
        {
            return ((BlueLED != null) && (channel > 0) && (channel <= ElteLor.MAX_CHANNELS)) ? BlueLED[channel - 1] : (ushort)0;
        }
        /// <summary>
        /// Here only CDT100mkii uses the MKII range and every other type uses the MKI range. This
        /// is the reverse of how red and green test the type, though the three named types get the
        /// same range.
        /// </summary>
        public void SetLedBlueStateBright(ushort channel, ushort level)
        {
            if ((BlueLEDBright != null) && (channel > 0) && (channel <= ElteLor.MAX_CHANNELS))
            {
                if (deviceType == ElteLor.DeviceTypes.CDT100mkii)
                {
                    if ((level >= ElteLor.MIN_BRIGHTNESS_MKII) && (level <= ElteLor.MAX_BRIGHTNESS_MKII))
                        BlueLEDBright[channel - 1] = level;
                }
                else
                {
                    if ((level >= ElteLor.MIN_BRIGHTNESS_MKI) && (level <= ElteLor.MAX_BRIGHTNESS_MKI))
                        BlueLEDBright[channel - 1] = level;
                }
            }
        }

        public void SetLedBlueStateBrightAll(ushort level)
        {
            for (ushort i = 1; i <= ElteLor.MAX_CHANNELS; i++)
                SetLedBlueStateBright(i, level);
        }

        /// <summary>
        /// The default minimum is chosen with the same CDT100mkii-only test as the blue setter.
        /// </summary>
        public ushort GetLedBlueStateBright(ushort channel)
        {
            ushort levelDefault;

            if (deviceType == ElteLor.DeviceTypes.CDT100mkii)
                levelDefault = ElteLor.MIN_BRIGHTNESS_MKII;
            else
                levelDefault = ElteLor.MIN_BRIGHTNESS_MKI;

            return ((BlueLEDBright != null) && (channel > 0) && (channel <= ElteLor.MAX_CHANNELS)) ? BlueLEDBright[channel - 1] : levelDefault;
        }

        /// <summary>
        /// Phantom uses the same encoding as the LED arrays: 1 on, 0 off, 0xFFFF until reported.
        /// </summary>
        public void SetPhantomStateOn(ushort channel)
        {
            if ((Phantom != null) && (channel > 0) && (channel <= ElteLor.MAX_CHANNELS))
                Phantom[channel - 1] = 1;
        }

        public void SetPhantomStateOff(ushort channel)
        {
            if ((Phantom != null) && (channel > 0) && (channel <= ElteLor.MAX_CHANNELS))
                Phantom[channel - 1] = 0;
        }

        public void SetPhantomStateOnAll()
        {
            for (ushort i = 1; i <= ElteLor.MAX_CHANNELS; i++)
            {
                SetPhantomStateOn(i);
            }
        }

        public void SetPhantomStateOffAll()
        {
            for (ushort i = 1; i <= ElteLor.MAX_CHANNELS; i++)
                SetPhantomStateOff(i);
        }

        /// <summary>
        /// Returns 0 for a null array or an invalid channel, which cannot be told apart from "off".
        /// </summary>
        public ushort GetPhantomState(ushort channel)
        {
            return ((Phantom != null) && (channel > 0) && (channel <= ElteLor.MAX_CHANNELS)) ? Phantom[channel - 1] : (ushort)0;
        }

        /// <summary>
        /// ArmC takes no channel. Any call sets the single device-wide value.
        /// </summary>
        public void SetArmCStateUp()
        {
            ArmC = 1;
        }

        public void SetArmCStateDown()
        {
            ArmC = 0;
        }

        /// <summary>
        /// Returns the raw value, including the 0xFFFF sentinel if it was never set.
        /// </summary>
        public ushort GetArmCState()
        {
            return ArmC;
        }

        /// <summary>
        /// CH32 input flags start at 0 and accept the same 1-based channels as the LED arrays.
        /// </summary>
        public void SetInputCH32StateOn(ushort channel)
        {
            if ((InputCH32 != null) && (channel > 0) && (channel <= ElteLor.MAX_CHANNELS))
                InputCH32[channel - 1] = 1;
        }

        public void SetInputCH32StateOff(ushort channel)
        {
            if ((InputCH32 != null) && (channel > 0) && (channel <= ElteLor.MAX_CHANNELS))
                InputCH32[channel - 1] = 0;
        }

        public void SetInputCH32StateOnAll()
        {
            for (ushort i = 1; i <= ElteLor.MAX_CHANNELS; i++)
                SetInputCH32StateOn(i);
        }

        public void SetInputCH32StateOffAll()
        {
            for (ushort i = 1; i <= ElteLor.MAX_CHANNELS; i++)
                SetInputCH32StateOff(i);
        }

        public ushort GetInputCH32State(ushort channel)
        {
            return ((InputCH32 != null) && (channel > 0) && (channel <= ElteLor.MAX_CHANNELS)) ? InputCH32[channel - 1] : (ushort)0;
        }
        /// <summary>
        /// The input number selects array 1, 2 or 3. Any other input value, or an invalid channel,
        /// changes nothing.
        /// </summary>
        public void SetInputTSStateOn(ushort input, ushort channel)
        {
            if ((channel > 0) && (channel <= ElteLor.MAX_CHANNELS))
            {
                if ((input == 1) && (InputTS1 != null))
                    InputTS1[channel - 1] = 1;
                if ((input == 2) && (InputTS2 != null))
                    InputTS2[channel - 1] = 1;
                if ((input == 3) && (InputTS3 != null))
                    InputTS3[channel - 1] = 1;
            }
        }

        public void SetInputTSStateOff(ushort input, ushort channel)
        {
            if ((channel > 0) && (channel <= ElteLor.MAX_CHANNELS))
            {
                if ((input == 1) && (InputTS1 != null))
                    InputTS1[channel - 1] = 0;
                if ((input == 2) && (InputTS2 != null))
                    InputTS2[channel - 1] = 0;
                if ((input == 3) && (InputTS3 != null))
                    InputTS3[channel - 1] = 0;
            }
        }

        /// <summary>
        /// Applies the per-channel rules to every channel of the chosen input. An unknown input
        /// number makes every iteration do nothing.
        /// </summary>
        public void SetInputTSStateOnAll(ushort input)
        {
            for (ushort i = 1; i <= ElteLor.MAX_CHANNELS; i++)
                SetInputTSStateOn(input, i);
        }

        public void SetInputTSStateOffAll(ushort input)
        {
            for (ushort i = 1; i <= ElteLor.MAX_CHANNELS; i++)
                SetInputTSStateOff(input, i);
        }

        /// <summary>
        /// An unknown input number, an invalid channel or a null array all return 0.
        /// </summary>
        public ushort GetInputTSState(ushort input, ushort channel)
        {
            if (input == 1)
                return ((InputTS1 != null) && (channel > 0) && (channel <= ElteLor.MAX_CHANNELS)) ? InputTS1[channel - 1] : (ushort)0;
            else if (input == 2)
                return ((InputTS2 != null) && (channel > 0) && (channel <= ElteLor.MAX_CHANNELS)) ? InputTS2[channel - 1] : (ushort)0;
            else if (input == 3)
                return ((InputTS3 != null) && (channel > 0) && (channel <= ElteLor.MAX_CHANNELS)) ? InputTS3[channel - 1] : (ushort)0;
            else
                return 0;
        }
        
        /// <summary>
        /// A null argument is stored as an empty string, so the getter never returns null once this
        /// has run.
        /// </summary>
        public void SetSwitchAddress(string address)
        {
            SwitchAddress = (address != null) ? address : string.Empty;
        }

        public string GetSwitchAddress()
        {
            return (SwitchAddress != null) ? SwitchAddress : string.Empty;
        }

        public void SetIPAddress(string address)
        {
            IPAddress = (address != null) ? address : string.Empty;
        }

        /// <summary>
        /// Also covers the case where the constructor stored a null address.
        /// </summary>
        public string GetIPAddress()
        {
            return (IPAddress != null) ? IPAddress : string.Empty;
        }
    }
}
