/*
 * Bridges a SIMPL+ program to an ElteLor device object: digital, analog and serial inputs from the
 * program become calls on the device, and device callbacks become feedback outputs. The class
 * builds and numbers every signal at startup. The device object is created on the SIMPL# side, and
 * the main function then hands it four callback methods for trace text, state feedback, preset
 * confirmation and adapter status. Button and level events call one device method each, using the
 * pressed element's index where the input is an array. State feedback is written back by one
 * method, which picks its outputs by the DEVICE_TYPE parameter and writes only connected outputs
 * whose values have changed.
 */
using System;
using Crestron.SimplSharp;                          	// For Basic SIMPL# Classes
using Crestron.Logos.SplusLibrary;
using Crestron.Logos.SplusObjects;

namespace UserModule_ELTELOR_V2_0
{
    /// <summary>
    /// Module class that owns one device object and all signals of the module; every handler below
    /// runs on this instance and shares the MYDEVICE, IPADDRESS and SWITCHADDRESS fields.
    /// </summary>
    public class UserModuleClass_ELTELOR_V2_0 : SplusObject
    {
        /// <summary>
        /// Static, so this one critical section object is shared by every instance of the module
        /// class in the program rather than being per instance.
        /// </summary>
        static CCriticalSection g_criticalSection = new CCriticalSection();
        
        
        /// <summary>
        /// A rising edge on this input calls Reinit on the device with the four parameter values,
        /// so the program can restart the device connection at any time.
        /// </summary>
        Crestron.Logos.SplusObjects.DigitalInput INITIALIZE;
        /// <summary>
        /// Single buttons that switch a whole colour group on or off at once; each push handler
        /// forwards to one "All" method on the device with no index.
        /// </summary>
        Crestron.Logos.SplusObjects.DigitalInput CH32_LED_R_ALL_ON;
        Crestron.Logos.SplusObjects.DigitalInput CH32_LED_R_ALL_OFF;
        Crestron.Logos.SplusObjects.DigitalInput CH32_LED_G_ALL_ON;
        Crestron.Logos.SplusObjects.DigitalInput CH32_LED_G_ALL_OFF;
        Crestron.Logos.SplusObjects.DigitalInput TS_LED_R_ALL_ON;
        Crestron.Logos.SplusObjects.DigitalInput TS_LED_R_ALL_OFF;
        Crestron.Logos.SplusObjects.DigitalInput TS_LED_G_ALL_ON;
        Crestron.Logos.SplusObjects.DigitalInput TS_LED_G_ALL_OFF;
        Crestron.Logos.SplusObjects.DigitalInput TS_LED_B_ALL_ON;
        Crestron.Logos.SplusObjects.DigitalInput TS_LED_B_ALL_OFF;
        Crestron.Logos.SplusObjects.DigitalInput PHANTOM_ALL_ON;
        Crestron.Logos.SplusObjects.DigitalInput PHANTOM_ALL_OFF;
        /// <summary>
        /// Push-only inputs for the ARM C up and down commands; their state comes back on
        /// ARM_C_MIC_FB, not from these inputs.
        /// </summary>
        Crestron.Logos.SplusObjects.DigitalInput ARM_C_MIC_UP;
        Crestron.Logos.SplusObjects.DigitalInput ARM_C_MIC_DOWN;
        /// <summary>
        /// Preset inputs; a completed save is reported later through the PresetSaved callback,
        /// which pulses PRESET_SAVED.
        /// </summary>
        Crestron.Logos.SplusObjects.DigitalInput PRESET_SAVE;
        Crestron.Logos.SplusObjects.DigitalInput PRESET_LOAD;
        /// <summary>
        /// Single on/off inputs for the red, green and blue LEDs; their feedback and brightness use
        /// channel 1 of the device state.
        /// </summary>
        Crestron.Logos.SplusObjects.DigitalInput C303_LED_R_ON;
        Crestron.Logos.SplusObjects.DigitalInput C303_LED_R_OFF;
        Crestron.Logos.SplusObjects.DigitalInput C303_LED_G_ON;
        Crestron.Logos.SplusObjects.DigitalInput C303_LED_G_OFF;
        Crestron.Logos.SplusObjects.DigitalInput C303_LED_B_ON;
        Crestron.Logos.SplusObjects.DigitalInput C303_LED_B_OFF;
        /// <summary>
        /// Four-element arrays, indexed 1 to 4; each element's push is sent to the device with its
        /// own index, so element 3 addresses channel 3.
        /// </summary>
        InOutArray<DigitalInput> CH32_LED_R_ON;
        InOutArray<DigitalInput> CH32_LED_R_OFF;
        InOutArray<DigitalInput> CH32_LED_G_ON;
        InOutArray<DigitalInput> CH32_LED_G_OFF;
        InOutArray<DigitalInput> TS_LED_R_ON;
        InOutArray<DigitalInput> TS_LED_R_OFF;
        InOutArray<DigitalInput> TS_LED_G_ON;
        InOutArray<DigitalInput> TS_LED_G_OFF;
        InOutArray<DigitalInput> TS_LED_B_ON;
        InOutArray<DigitalInput> TS_LED_B_OFF;
        /// <summary>
        /// Per-channel phantom switches; the ALL inputs above cover all channels in one device
        /// call.
        /// </summary>
        InOutArray<DigitalInput> PHANTOM_ON;
        InOutArray<DigitalInput> PHANTOM_OFF;
        /// <summary>
        /// Raw text sent to the device queue unchanged whenever this input changes; its buffer is
        /// sized for up to 10000 characters.
        /// </summary>
        Crestron.Logos.SplusObjects.StringInput TO_DEVICE___DOLLAR__;
        /// <summary>
        /// Whole-group brightness levels; any change sends the new 16-bit value straight to the
        /// matching "BrightAll" device method.
        /// </summary>
        Crestron.Logos.SplusObjects.AnalogInput CH32_LED_R_ALL_BRIGHT_LEVEL;
        Crestron.Logos.SplusObjects.AnalogInput CH32_LED_G_ALL_BRIGHT_LEVEL;
        Crestron.Logos.SplusObjects.AnalogInput TS_LED_R_ALL_BRIGHT_LEVEL;
        Crestron.Logos.SplusObjects.AnalogInput TS_LED_G_ALL_BRIGHT_LEVEL;
        Crestron.Logos.SplusObjects.AnalogInput TS_LED_B_ALL_BRIGHT_LEVEL;
        /// <summary>
        /// Brightness for the single LED set; the change handlers always pass channel 1 to the
        /// device with these values.
        /// </summary>
        Crestron.Logos.SplusObjects.AnalogInput C303_LED_R_BRIGHT_LEVEL;
        Crestron.Logos.SplusObjects.AnalogInput C303_LED_G_BRIGHT_LEVEL;
        Crestron.Logos.SplusObjects.AnalogInput C303_LED_B_BRIGHT_LEVEL;
        /// <summary>
        /// Per-channel brightness arrays, indexed 1 to 4 like the digital arrays above; each
        /// element's change sends its own value with its own index.
        /// </summary>
        InOutArray<AnalogInput> CH32_LED_R_BRIGHT_LEVEL;
        InOutArray<AnalogInput> CH32_LED_G_BRIGHT_LEVEL;
        InOutArray<AnalogInput> TS_LED_R_BRIGHT_LEVEL;
        InOutArray<AnalogInput> TS_LED_G_BRIGHT_LEVEL;
        InOutArray<AnalogInput> TS_LED_B_BRIGHT_LEVEL;
        /// <summary>
        /// Mirrors the device's initialized state: high only when GetIsInitialized returns exactly
        /// 1 in the last feedback update.
        /// </summary>
        Crestron.Logos.SplusObjects.DigitalOutput IS_INITIALIZED;
        /// <summary>
        /// High only when the device state reports ARM C as 1; updated only when DEVICE_TYPE is not
        /// 2.
        /// </summary>
        Crestron.Logos.SplusObjects.DigitalOutput ARM_C_MIC_FB;
        /// <summary>
        /// Pulsed, not latched, each time the device reports a saved preset.
        /// </summary>
        Crestron.Logos.SplusObjects.DigitalOutput PRESET_SAVED;
        /// <summary>
        /// Holds the last adapter status of 0 or 1 passed to INVALIDADAPTER; any other value leaves
        /// it unchanged.
        /// </summary>
        Crestron.Logos.SplusObjects.DigitalOutput INVALID_ADAPTER;
        /// <summary>
        /// On/off feedback for the single LED set, read from channel 1 and written only when
        /// DEVICE_TYPE is 2.
        /// </summary>
        Crestron.Logos.SplusObjects.DigitalOutput C303_LED_R_FB;
        Crestron.Logos.SplusObjects.DigitalOutput C303_LED_G_FB;
        Crestron.Logos.SplusObjects.DigitalOutput C303_LED_B_FB;
        /// <summary>
        /// Per-channel LED feedback arrays, indexed 1 to 4; the CH32 arrays are written only when
        /// DEVICE_TYPE is 0 and the TS arrays only when it is 1.
        /// </summary>
        InOutArray<DigitalOutput> CH32_LED_R_FB;
        InOutArray<DigitalOutput> CH32_LED_G_FB;
        InOutArray<DigitalOutput> TS_LED_R_FB;
        InOutArray<DigitalOutput> TS_LED_G_FB;
        InOutArray<DigitalOutput> TS_LED_B_FB;
        /// <summary>
        /// Phantom feedback is written for DEVICE_TYPE 0 and 1 but not 2.
        /// </summary>
        InOutArray<DigitalOutput> PHANTOM_FB;
        /// <summary>
        /// Button state per channel, written only when DEVICE_TYPE is 0.
        /// </summary>
        InOutArray<DigitalOutput> CH32_BUTTON_FB;
        /// <summary>
        /// Three button arrays; for DEVICE_TYPE 1 each is filled from GetInputTSState with its own
        /// first argument (1, 2 or 3) and the channel index as the second.
        /// </summary>
        InOutArray<DigitalOutput> TS_BUTTON_IN1_FB;
        InOutArray<DigitalOutput> TS_BUTTON_IN2_FB;
        InOutArray<DigitalOutput> TS_BUTTON_IN3_FB;
        /// <summary>
        /// Text feedback for the device's switch address and IP address; each is set only when the
        /// reported value differs from the cached copy.
        /// </summary>
        Crestron.Logos.SplusObjects.StringOutput SWITCH_ADDRESS___DOLLAR__;
        Crestron.Logos.SplusObjects.StringOutput IP_ADDRESS___DOLLAR__;
        /// <summary>
        /// Brightness feedback for the single LED set, taken from channel 1 of the device state.
        /// </summary>
        Crestron.Logos.SplusObjects.AnalogOutput C303_LED_R_BRIGHT_LEVEL_FB;
        Crestron.Logos.SplusObjects.AnalogOutput C303_LED_G_BRIGHT_LEVEL_FB;
        Crestron.Logos.SplusObjects.AnalogOutput C303_LED_B_BRIGHT_LEVEL_FB;
        /// <summary>
        /// Per-channel brightness feedback, indexed 1 to 4; blue exists only for the TS group,
        /// matching the blue getters used in UPDATEFB.
        /// </summary>
        InOutArray<AnalogOutput> CH32_LED_R_BRIGHT_LEVEL_FB;
        InOutArray<AnalogOutput> CH32_LED_G_BRIGHT_LEVEL_FB;
        InOutArray<AnalogOutput> TS_LED_R_BRIGHT_LEVEL_FB;
        InOutArray<AnalogOutput> TS_LED_G_BRIGHT_LEVEL_FB;
        InOutArray<AnalogOutput> TS_LED_B_BRIGHT_LEVEL_FB;
        /// <summary>
        /// Selects which outputs UPDATEFB fills: 0 fills the CH32 outputs, 1 fills the TS outputs,
        /// and 2 fills only the single C303 LED outputs; it is also passed to Reinit.
        /// </summary>
        UShortParameter DEVICE_TYPE;
        /// <summary>
        /// Remote address, port and adapter type are read only when INITIALIZE is pushed and passed
        /// to Reinit as they are.
        /// </summary>
        StringParameter IP_REMOTE_ADDRESS___DOLLAR__;
        UShortParameter IP_REMOTE_PORT;
        UShortParameter IP_ETHERNET_ADAPTER_TYPE;
        /// <summary>
        /// The device object all commands go to and all callbacks come from; it is created in
        /// LogosSimplSharpInitialize, before FunctionMain attaches the callbacks.
        /// </summary>
        ElteLor.ElteLor MYDEVICE;
        /// <summary>
        /// Cached copy of the last IP address sent to IP_ADDRESS___DOLLAR__, kept so the string
        /// output is written only on a change; capacity 15 characters.
        /// </summary>
        CrestronString IPADDRESS;
        /// <summary>
        /// Cached switch address with a capacity of one character, compared against each new report
        /// in UPDATEFB.
        /// </summary>
        CrestronString SWITCHADDRESS;
        
        /// <summary>
        /// Callback attached to the device's SendTrace; it writes the device's message to the
        /// program trace output.
        /// </summary>
        public void TRACEMSG(SimplSharpString MSG)
        {
            try
            {
                // This method is called from the device object rather than from a signal event, so
                // it sets up its context with the delegate start code instead of the signal-event
                // start code.
                SplusExecutionContext __context__ = SplusSimplSharpDelegateThreadStartCode( );
                __context__.SourceCodeLine = 124;
                // The message is passed as an argument to a "{0}" format rather than used as the
                // format itself, so braces inside device text are printed as they are and are not
                // read as placeholders.
                Trace("{0}", MSG.ToString() ) ; 
            }
            finally { ObjectFinallyHandler( ); }
            
        
        }
        
    /// <summary>
    /// Callback attached to the device's UpdateFB; it copies a state snapshot onto the outputs.
    /// There is no catch block, so an exception here reaches the device code that called it, after
    /// the finally handler runs.
    /// </summary>
    public void UPDATEFB ( ElteLor.ElteLorState INFO )
        { 
        // Channel counter for the 1 to 4 loop; ushort matches the index type the getters take.
        ushort I = 0;
        
        // Scratch brightness values per channel; they are new on every call, so change checks
        // compare with the outputs' current values and never with an earlier snapshot.
        ushort [] REDLEVEL;
        
        ushort [] GREENLEVEL;
        
        ushort [] BLUELEVEL;
        
        
        // Holds the newly reported IP address for comparison before the cached copy and the output
        // are touched; its capacity of 15 matches IPADDRESS.
        CrestronString TEMPIP;
        TEMPIP  = new CrestronString( Crestron.Logos.SplusObjects.CrestronStringEncoding.eEncodingASCII, 15, this );
        
        // Holds the newly reported switch address, with the same one-character capacity as
        // SWITCHADDRESS so the comparison works on equally sized strings.
        CrestronString TEMPADDRESS;
        TEMPADDRESS  = new CrestronString( Crestron.Logos.SplusObjects.CrestronStringEncoding.eEncodingASCII, 1, this );
        
        // Five elements so indexes 1 to 4 can be used directly with the 1-based channel numbers;
        // element 0 is never read or written.
        REDLEVEL  = new ushort[ 5 ];
        GREENLEVEL  = new ushort[ 5 ];
        BLUELEVEL  = new ushort[ 5 ];
        
        try
        {
        // Same delegate-style context setup as TRACEMSG, because this too is invoked from the
        // device side.
        SplusExecutionContext __context__ = SplusSimplSharpDelegateThreadStartCode( );
        
        // Written on every update for every device type, before the type-specific branches.
        IS_INITIALIZED  .Value = (ushort) ( Functions.BoolToInt ( INFO.GetIsInitialized() == 1 ) ) ; 
        
        // DEVICE_TYPE 2 handles only channel 1 and skips the address, ARM C, phantom and button
        // outputs entirely.
        if ( Functions.TestForTrue  ( ( Functions.BoolToInt (DEVICE_TYPE  .Value == 2))  ) ) 
            { 
            // All three brightness values are read from channel 1 regardless of whether the
            // brightness outputs are connected, since this branch does not check IsSignalDefined.
            REDLEVEL [ 1]  = (ushort) ( INFO.GetLedRedStateBright((ushort)( 1 )) ) ; 
            GREENLEVEL [ 1]  = (ushort) ( INFO.GetLedGreenStateBright((ushort)( 1 )) ) ; 
            BLUELEVEL [ 1]  = (ushort) ( INFO.GetLedBlueStateBright((ushort)( 1 )) ) ; 
            // A state of exactly 1 gives a high output; any other value, including 2, gives low.
            C303_LED_R_FB  .Value = (ushort) ( Functions.BoolToInt ( INFO.GetLedRedState((ushort)( 1 )) == 1 ) ) ; 
            C303_LED_G_FB  .Value = (ushort) ( Functions.BoolToInt ( INFO.GetLedGreenState((ushort)( 1 )) == 1 ) ) ; 
            C303_LED_B_FB  .Value = (ushort) ( Functions.BoolToInt ( INFO.GetLedBlueState((ushort)( 1 )) == 1 ) ) ; 
            // The analog output is written only when it differs, so an unchanged level such as
            // 40000 reported twice produces no new analog event in the program.
            if ( Functions.TestForTrue  ( ( Functions.BoolToInt (C303_LED_R_BRIGHT_LEVEL_FB  .Value != REDLEVEL [ 1]))  ) ) 
                { 
                C303_LED_R_BRIGHT_LEVEL_FB  .Value = (ushort) ( REDLEVEL[ 1 ] ) ; 
                } 
            
            if ( Functions.TestForTrue  ( ( Functions.BoolToInt (C303_LED_G_BRIGHT_LEVEL_FB  .Value != GREENLEVEL [ 1]))  ) ) 
                { 
                C303_LED_G_BRIGHT_LEVEL_FB  .Value = (ushort) ( GREENLEVEL[ 1 ] ) ; 
                } 
            
            if ( Functions.TestForTrue  ( ( Functions.BoolToInt (C303_LED_B_BRIGHT_LEVEL_FB  .Value != BLUELEVEL [ 1]))  ) ) 
                { 
                C303_LED_B_BRIGHT_LEVEL_FB  .Value = (ushort) ( BLUELEVEL[ 1 ] ) ; 
                } 
            
            } 
        
        else 
            { 
            // Any DEVICE_TYPE other than 2 reaches this branch, so the address strings and ARM C
            // feedback are refreshed even when the type is neither 0 nor 1, though the channel
            // loop below then writes nothing.
            TEMPIP  .UpdateValue ( INFO . GetIPAddress ( ) . ToString ( )  ) ; 
            TEMPADDRESS  .UpdateValue ( INFO . GetSwitchAddress ( ) . ToString ( )  ) ; 
            // Compares string contents; if the device reports the same IP as last time, both the
            // cache and the string output stay as they are.
            if ( Functions.TestForTrue  ( ( Functions.BoolToInt (IPADDRESS != TEMPIP))  ) ) 
                { 
                IPADDRESS  .UpdateValue ( TEMPIP . ToString ( )  ) ; 
                // The cache is updated first and then copied to the output, so cache and output
                // always hold the same text after this block.
                IP_ADDRESS___DOLLAR__  .UpdateValue ( IPADDRESS  ) ; 
                } 
            
            // Same change-only handling as the IP address, using the one-character cache.
            if ( Functions.TestForTrue  ( ( Functions.BoolToInt (SWITCHADDRESS != TEMPADDRESS))  ) ) 
                { 
                SWITCHADDRESS  .UpdateValue ( TEMPADDRESS . ToString ( )  ) ; 
                SWITCH_ADDRESS___DOLLAR__  .UpdateValue ( SWITCHADDRESS  ) ; 
                } 
            
            // Read on every non-type-2 update, whether or not the ARM C buttons were used.
            ARM_C_MIC_FB  .Value = (ushort) ( Functions.BoolToInt ( INFO.GetArmCState() == 1 ) ) ; 
            // Covers channels 1 to 4, the same range as every InOutArray in this module.
            for ( I = 1 ; I <= 4 ; I++ )
                { 
                // Type 0 fills the phantom, CH32 button and CH32 red/green outputs for channel I;
                // there is no blue output for this group.
                if ( Functions.TestForTrue  ( ( Functions.BoolToInt (DEVICE_TYPE  .Value == 0))  ) ) 
                    { 
                    // Writes only outputs that are connected in the program, so leaving an array
                    // element unconnected does not raise an error and skips that getter call.
                    if ( Functions.TestForTrue  ( ( IsSignalDefined( PHANTOM_FB[ I ] ))  ) ) 
                        {
                        PHANTOM_FB[ I ] . Value = (ushort) ( Functions.BoolToInt ( INFO.GetPhantomState((ushort)( I )) == 1 ) ) ; 
                        }
                    
                    if ( Functions.TestForTrue  ( ( IsSignalDefined( CH32_BUTTON_FB[ I ] ))  ) ) 
                        {
                        // Button state of channel I, high only when GetInputCH32State reports
                        // exactly 1.
                        CH32_BUTTON_FB[ I ] . Value = (ushort) ( Functions.BoolToInt ( INFO.GetInputCH32State((ushort)( I )) == 1 ) ) ; 
                        }
                    
                    if ( Functions.TestForTrue  ( ( IsSignalDefined( CH32_LED_R_FB[ I ] ))  ) ) 
                        {
                        // The same red and green getters are used for type 0 and type 1;
                        // DEVICE_TYPE decides only which output arrays receive the values.
                        CH32_LED_R_FB[ I ] . Value = (ushort) ( Functions.BoolToInt ( INFO.GetLedRedState((ushort)( I )) == 1 ) ) ; 
                        }
                    
                    if ( Functions.TestForTrue  ( ( IsSignalDefined( CH32_LED_G_FB[ I ] ))  ) ) 
                        {
                        CH32_LED_G_FB[ I ] . Value = (ushort) ( Functions.BoolToInt ( INFO.GetLedGreenState((ushort)( I )) == 1 ) ) ; 
                        }
                    
                    // The brightness getter is called only when the matching feedback output is
                    // connected, so for an unconnected channel REDLEVEL[I] stays 0 and is never
                    // used.
                    if ( Functions.TestForTrue  ( ( IsSignalDefined( CH32_LED_R_BRIGHT_LEVEL_FB[ I ] ))  ) ) 
                        { 
                        REDLEVEL [ I]  = (ushort) ( INFO.GetLedRedStateBright((ushort)( I )) ) ; 
                        // Change-only write: if channel 2 reports 12000 and the output already
                        // shows 12000, nothing is sent.
                        if ( Functions.TestForTrue  ( ( Functions.BoolToInt (CH32_LED_R_BRIGHT_LEVEL_FB[ I ] .Value != REDLEVEL [ I]))  ) ) 
                            { 
                            CH32_LED_R_BRIGHT_LEVEL_FB [ I]  .Value = (ushort) ( REDLEVEL[ I ] ) ; 
                            } 
                        
                        } 
                    
                    // Green brightness follows the same read-if-connected and write-if-changed
                    // pattern as red.
                    if ( Functions.TestForTrue  ( ( IsSignalDefined( CH32_LED_G_BRIGHT_LEVEL_FB[ I ] ))  ) ) 
                        { 
                        GREENLEVEL [ I]  = (ushort) ( INFO.GetLedGreenStateBright((ushort)( I )) ) ; 
                        if ( Functions.TestForTrue  ( ( Functions.BoolToInt (CH32_LED_G_BRIGHT_LEVEL_FB[ I ] .Value != GREENLEVEL [ I]))  ) ) 
                            { 
                            CH32_LED_G_BRIGHT_LEVEL_FB [ I]  .Value = (ushort) ( GREENLEVEL[ I ] ) ; 
                            } 
                        
                        } 
                    
                    }
                
                
                // Type 1 fills phantom, the three TS button arrays and the TS red, green and blue
                // outputs; both type checks run on each pass, but at most one can match.
                if ( Functions.TestForTrue  ( ( Functions.BoolToInt (DEVICE_TYPE  .Value == 1))  ) ) 
                    { 
                    if ( Functions.TestForTrue  ( ( IsSignalDefined( PHANTOM_FB[ I ] ))  ) ) 
                        {
                        PHANTOM_FB[ I ] . Value = (ushort) ( Functions.BoolToInt ( INFO.GetPhantomState((ushort)( I )) == 1 ) ) ; 
                        }
                    
                    if ( Functions.TestForTrue  ( ( IsSignalDefined( TS_BUTTON_IN1_FB[ I ] ))  ) ) 
                        {
                        // The first argument picks the button array (1 for IN1, 2 for IN2, 3 for
                        // IN3) and the second the channel, so TS_BUTTON_IN2_FB[4] shows
                        // GetInputTSState(2, 4).
                        TS_BUTTON_IN1_FB[ I ] . Value = (ushort) ( Functions.BoolToInt ( INFO.GetInputTSState((ushort)( 1 ) , (ushort)( I )) == 1 ) ) ; 
                        }
                    
                    if ( Functions.TestForTrue  ( ( IsSignalDefined( TS_BUTTON_IN2_FB[ I ] ))  ) ) 
                        {
                        TS_BUTTON_IN2_FB[ I ] . Value = (ushort) ( Functions.BoolToInt ( INFO.GetInputTSState((ushort)( 2 ) , (ushort)( I )) == 1 ) ) ; 
                        }
                    
                    if ( Functions.TestForTrue  ( ( IsSignalDefined( TS_BUTTON_IN3_FB[ I ] ))  ) ) 
                        {
                        TS_BUTTON_IN3_FB[ I ] . Value = (ushort) ( Functions.BoolToInt ( INFO.GetInputTSState((ushort)( 3 ) , (ushort)( I )) == 1 ) ) ; 
                        }
                    
                    // LED on/off feedback for channel I, each guarded by IsSignalDefined like the
                    // other array outputs.
                    if ( Functions.TestForTrue  ( ( IsSignalDefined( TS_LED_R_FB[ I ] ))  ) ) 
                        {
                        TS_LED_R_FB[ I ] . Value = (ushort) ( Functions.BoolToInt ( INFO.GetLedRedState((ushort)( I )) == 1 ) ) ; 
                        }
                    
                    if ( Functions.TestForTrue  ( ( IsSignalDefined( TS_LED_G_FB[ I ] ))  ) ) 
                        {
                        TS_LED_G_FB[ I ] . Value = (ushort) ( Functions.BoolToInt ( INFO.GetLedGreenState((ushort)( I )) == 1 ) ) ; 
                        }
                    
                    if ( Functions.TestForTrue  ( ( IsSignalDefined( TS_LED_B_FB[ I ] ))  ) ) 
                        {
                        TS_LED_B_FB[ I ] . Value = (ushort) ( Functions.BoolToInt ( INFO.GetLedBlueState((ushort)( I )) == 1 ) ) ; 
                        }
                    
                    // Red brightness uses the same scratch array as type 0; it is safe because
                    // only one type block runs per call.
                    if ( Functions.TestForTrue  ( ( IsSignalDefined( TS_LED_R_BRIGHT_LEVEL_FB[ I ] ))  ) ) 
                        { 
                        REDLEVEL [ I]  = (ushort) ( INFO.GetLedRedStateBright((ushort)( I )) ) ; 
                        if ( Functions.TestForTrue  ( ( Functions.BoolToInt (TS_LED_R_BRIGHT_LEVEL_FB[ I ] .Value != REDLEVEL [ I]))  ) ) 
                            { 
                            TS_LED_R_BRIGHT_LEVEL_FB [ I]  .Value = (ushort) ( REDLEVEL[ I ] ) ; 
                            } 
                        
                        } 
                    
                    if ( Functions.TestForTrue  ( ( IsSignalDefined( TS_LED_G_BRIGHT_LEVEL_FB[ I ] ))  ) ) 
                        { 
                        GREENLEVEL [ I]  = (ushort) ( INFO.GetLedGreenStateBright((ushort)( I )) ) ; 
                        if ( Functions.TestForTrue  ( ( Functions.BoolToInt (TS_LED_G_BRIGHT_LEVEL_FB[ I ] .Value != GREENLEVEL [ I]))  ) ) 
                            { 
                            TS_LED_G_BRIGHT_LEVEL_FB [ I]  .Value = (ushort) ( GREENLEVEL[ I ] ) ; 
                            } 
                        
                        } 
                    
                    // Blue brightness is handled only for type 1, since the CH32 group has no blue
                    // outputs.
                    if ( Functions.TestForTrue  ( ( IsSignalDefined( TS_LED_B_BRIGHT_LEVEL_FB[ I ] ))  ) ) 
                        { 
                        BLUELEVEL [ I]  = (ushort) ( INFO.GetLedBlueStateBright((ushort)( I )) ) ; 
                        if ( Functions.TestForTrue  ( ( Functions.BoolToInt (TS_LED_B_BRIGHT_LEVEL_FB[ I ] .Value != BLUELEVEL [ I]))  ) ) 
                            { 
                            TS_LED_B_BRIGHT_LEVEL_FB [ I]  .Value = (ushort) ( BLUELEVEL[ I ] ) ; 
                            } 
                        
                        } 
                    
                    }
                
                
                }
            
            } 
        
        }
        finally { ObjectFinallyHandler( ); }
        
        }
        
    /// <summary>
    /// Callback attached to the device's PresetSaved; it takes no data and only signals the
    /// program.
    /// </summary>
    public void PRESETSAVED ( )
        {
        try
        {
        SplusExecutionContext __context__ = SplusSimplSharpDelegateThreadStartCode( );
        
        __context__.SourceCodeLine = 259;
        // Pulses PRESET_SAVED high for one unit of the SIMPL+ pulse time (hundredths of a second)
        // and then low, so each save gives one short rising edge.
        Functions.Pulse ( 1, PRESET_SAVED ) ; 
        
        }
        finally { ObjectFinallyHandler( ); }
        
        }
        
    /// <summary>
    /// Callback attached to the device's InvalidAdapter; STATE is the adapter status the device
    /// wants shown.
    /// </summary>
    public void INVALIDADAPTER ( ushort STATE )
        {
        try
        {
        SplusExecutionContext __context__ = SplusSimplSharpDelegateThreadStartCode( );
        
        __context__.SourceCodeLine = 264;
        // Only 0 and 1 are accepted; a value such as 2 is ignored and the output keeps its
        // previous state.
        if ( Functions.TestForTrue  ( ( Functions.BoolToInt (Functions.TestForTrue ( Functions.BoolToInt( STATE == 0 )) || Functions.TestForTrue ( Functions.BoolToInt( STATE == 1 ))))  ) ) 
            { 
            __context__.SourceCodeLine = 265;
            INVALID_ADAPTER  .Value = (ushort) ( STATE ) ; 
            } 
        
        }
        finally { ObjectFinallyHandler( ); }
        
        }
        
    /// <summary>
    /// Push handler for INITIALIZE; like every event handler here it returns this instance and
    /// passes any exception to the base class catch handler.
    /// </summary>
    object INITIALIZE_OnPush_0 ( Object __EventInfo__ )
    
        { 
        Crestron.Logos.SplusObjects.SignalEventArgs __SignalEventArg__ = (Crestron.Logos.SplusObjects.SignalEventArgs)__EventInfo__;
        try
        {
        // Signal-event context setup; the finally block hands the same event argument back to the
        // base class when the handler ends.
        SplusExecutionContext __context__ = SplusThreadStartCode( __SignalEventArg__ );
        
        
        __context__.SourceCodeLine = 274;
        
        // Passes device type, remote address text, port and adapter type in that order; because
        // parameters are fixed for a program, repeated pushes re-init with the same values.
        MYDEVICE . Reinit (DEVICE_TYPE  .Value, IP_REMOTE_ADDRESS___DOLLAR__  .ToString(), (ushort)IP_REMOTE_PORT  .Value, (ushort)IP_ETHERNET_ADAPTER_TYPE  .Value); 
        }
        catch(Exception e) { ObjectCatchHandler(e); }
        finally { ObjectFinallyHandler( __SignalEventArg__ ); }
        return this;
        
    }
    
/// <summary>
/// All-channel phantom on: one device call with no index, independent of DEVICE_TYPE.
/// </summary>
object PHANTOM_ALL_ON_OnPush_1 ( Object __EventInfo__ )

    { 
    Crestron.Logos.SplusObjects.SignalEventArgs __SignalEventArg__ = (Crestron.Logos.SplusObjects.SignalEventArgs)__EventInfo__;
    try
    {
    SplusExecutionContext __context__ = SplusThreadStartCode( __SignalEventArg__ );
    
    
    __context__.SourceCodeLine = 279;
    
    MYDEVICE . SetPhantomOnAll ( ); 
    
    }
    catch(Exception e) { ObjectCatchHandler(e); }
    finally { ObjectFinallyHandler( __SignalEventArg__ ); }
    return this;
    
}

object PHANTOM_ALL_OFF_OnPush_2 ( Object __EventInfo__ )

    { 
    Crestron.Logos.SplusObjects.SignalEventArgs __SignalEventArg__ = (Crestron.Logos.SplusObjects.SignalEventArgs)__EventInfo__;
    try
    {
    SplusExecutionContext __context__ = SplusThreadStartCode( __SignalEventArg__ );
    
    
    __context__.SourceCodeLine = 284;
    
    MYDEVICE . SetPhantomOffAll ( ); 
    
    }
    catch(Exception e) { ObjectCatchHandler(e); }
    finally { ObjectFinallyHandler( __SignalEventArg__ ); }
    return this;
    
}

/// <summary>
/// One handler shared by all four PHANTOM_ON elements; the element that fired is found from the
/// event argument.
/// </summary>
object PHANTOM_ON_OnPush_3 ( Object __EventInfo__ )

    { 
    Crestron.Logos.SplusObjects.SignalEventArgs __SignalEventArg__ = (Crestron.Logos.SplusObjects.SignalEventArgs)__EventInfo__;
    try
    {
    SplusExecutionContext __context__ = SplusThreadStartCode( __SignalEventArg__ );
    
    ushort I = 0;
    
    
    __context__.SourceCodeLine = 290;
    
    // Elements are stored at positions i+1, so the returned index is 1-based: pushing
    // PHANTOM_ON[2] gives I = 2 and sends SetPhantomOn(2).
    I = (ushort) ( Functions.GetLastModifiedArrayIndex( __SignalEventArg__ ) ) ; 
    __context__.SourceCodeLine = 292;
    
    MYDEVICE . SetPhantomOn ( (ushort)( I )) ; 
    
    }
    catch(Exception e) { ObjectCatchHandler(e); }
    finally { ObjectFinallyHandler( __SignalEventArg__ ); }
    return this;
    
}

object PHANTOM_OFF_OnPush_4 ( Object __EventInfo__ )

    { 
    Crestron.Logos.SplusObjects.SignalEventArgs __SignalEventArg__ = (Crestron.Logos.SplusObjects.SignalEventArgs)__EventInfo__;
    try
    {
    SplusExecutionContext __context__ = SplusThreadStartCode( __SignalEventArg__ );
    
    ushort I = 0;
    
    
    __context__.SourceCodeLine = 298;
    
    I = (ushort) ( Functions.GetLastModifiedArrayIndex( __SignalEventArg__ ) ) ; 
    __context__.SourceCodeLine = 300;
    
    MYDEVICE . SetPhantomOff ( (ushort)( I )) ; 
    
    }
    catch(Exception e) { ObjectCatchHandler(e); }
    finally { ObjectFinallyHandler( __SignalEventArg__ ); }
    return this;
    
}

/// <summary>
/// Sends the up command; the resulting state shows up later on ARM_C_MIC_FB through UPDATEFB.
/// </summary>
object ARM_C_MIC_UP_OnPush_5 ( Object __EventInfo__ )

    { 
    Crestron.Logos.SplusObjects.SignalEventArgs __SignalEventArg__ = (Crestron.Logos.SplusObjects.SignalEventArgs)__EventInfo__;
    try
    {
    SplusExecutionContext __context__ = SplusThreadStartCode( __SignalEventArg__ );
    
    
    __context__.SourceCodeLine = 305;
    
    MYDEVICE . SetArmCUp ( ); 
    
    }
    catch(Exception e) { ObjectCatchHandler(e); }
    finally { ObjectFinallyHandler( __SignalEventArg__ ); }
    return this;
    
}

/// <summary>
/// Sends the down command with the same feedback path as the up handler.
/// </summary>
object ARM_C_MIC_DOWN_OnPush_6 ( Object __EventInfo__ )

    { 
    Crestron.Logos.SplusObjects.SignalEventArgs __SignalEventArg__ = (Crestron.Logos.SplusObjects.SignalEventArgs)__EventInfo__;
    try
    {
    SplusExecutionContext __context__ = SplusThreadStartCode( __SignalEventArg__ );
    
    
    __context__.SourceCodeLine = 310;
    
    MYDEVICE . SetArmCDown ( ); 
    
    }
    catch(Exception e) { ObjectCatchHandler(e); }
    finally { ObjectFinallyHandler( __SignalEventArg__ ); }
    return this;
    
}

/// <summary>
/// CH32 group all-red-on; it calls the same SetLedRedOnAll method that the TS all-red-on handler
/// uses.
/// </summary>
object CH32_LED_R_ALL_ON_OnPush_7 ( Object __EventInfo__ )

    { 
    Crestron.Logos.SplusObjects.SignalEventArgs __SignalEventArg__ = (Crestron.Logos.SplusObjects.SignalEventArgs)__EventInfo__;
    try
    {
    SplusExecutionContext __context__ = SplusThreadStartCode( __SignalEventArg__ );
    
    
    __context__.SourceCodeLine = 315;
    
    MYDEVICE . SetLedRedOnAll ( ); 
    
    }
    catch(Exception e) { ObjectCatchHandler(e); }
    finally { ObjectFinallyHandler( __SignalEventArg__ ); }
    return this;
    
}

object CH32_LED_R_ALL_OFF_OnPush_8 ( Object __EventInfo__ )

    { 
    Crestron.Logos.SplusObjects.SignalEventArgs __SignalEventArg__ = (Crestron.Logos.SplusObjects.SignalEventArgs)__EventInfo__;
    try
    {
    SplusExecutionContext __context__ = SplusThreadStartCode( __SignalEventArg__ );
    
    
    __context__.SourceCodeLine = 320;
    
    MYDEVICE . SetLedRedOffAll ( ); 
    
    }
    catch(Exception e) { ObjectCatchHandler(e); }
    finally { ObjectFinallyHandler( __SignalEventArg__ ); }
    return this;
    
}

object CH32_LED_G_ALL_ON_OnPush_9 ( Object __EventInfo__ )

    { 
    Crestron.Logos.SplusObjects.SignalEventArgs __SignalEventArg__ = (Crestron.Logos.SplusObjects.SignalEventArgs)__EventInfo__;
    try
    {
    SplusExecutionContext __context__ = SplusThreadStartCode( __SignalEventArg__ );
    
    
    __context__.SourceCodeLine = 325;
    
    MYDEVICE . SetLedGreenOnAll ( ); 
    
    }
    catch(Exception e) { ObjectCatchHandler(e); }
    finally { ObjectFinallyHandler( __SignalEventArg__ ); }
    return this;
    
}

object CH32_LED_G_ALL_OFF_OnPush_10 ( Object __EventInfo__ )

    { 
    Crestron.Logos.SplusObjects.SignalEventArgs __SignalEventArg__ = (Crestron.Logos.SplusObjects.SignalEventArgs)__EventInfo__;
    try
    {
    SplusExecutionContext __context__ = SplusThreadStartCode( __SignalEventArg__ );
    
    
    __context__.SourceCodeLine = 330;
    
    MYDEVICE . SetLedGreenOffAll ( ); 
    
    }
    catch(Exception e) { ObjectCatchHandler(e); }
    finally { ObjectFinallyHandler( __SignalEventArg__ ); }
    return this;
    
}

/// <summary>
/// Shared by the four CH32_LED_R_ON elements; the pressed element's index becomes the channel
/// number.
/// </summary>
object CH32_LED_R_ON_OnPush_11 ( Object __EventInfo__ )

    { 
    Crestron.Logos.SplusObjects.SignalEventArgs __SignalEventArg__ = (Crestron.Logos.SplusObjects.SignalEventArgs)__EventInfo__;
    try
    {
    SplusExecutionContext __context__ = SplusThreadStartCode( __SignalEventArg__ );
    
    ushort I = 0;
    
    
    __context__.SourceCodeLine = 336;
    
    I = (ushort) ( Functions.GetLastModifiedArrayIndex( __SignalEventArg__ ) ) ; 
    __context__.SourceCodeLine = 338;
    
    // The TS and single-LED handlers call this same SetLedRedOn method; only the input that fires
    // differs.
    MYDEVICE . SetLedRedOn ( (ushort)( I )) ; 
    
    }
    catch(Exception e) { ObjectCatchHandler(e); }
    finally { ObjectFinallyHandler( __SignalEventArg__ ); }
    return this;
    
}

object CH32_LED_R_OFF_OnPush_12 ( Object __EventInfo__ )

    { 
    Crestron.Logos.SplusObjects.SignalEventArgs __SignalEventArg__ = (Crestron.Logos.SplusObjects.SignalEventArgs)__EventInfo__;
    try
    {
    SplusExecutionContext __context__ = SplusThreadStartCode( __SignalEventArg__ );
    
    ushort I = 0;
    
    
    __context__.SourceCodeLine = 344;
    
    I = (ushort) ( Functions.GetLastModifiedArrayIndex( __SignalEventArg__ ) ) ; 
    __context__.SourceCodeLine = 346;
    
    MYDEVICE . SetLedRedOff ( (ushort)( I )) ; 
    
    }
    catch(Exception e) { ObjectCatchHandler(e); }
    finally { ObjectFinallyHandler( __SignalEventArg__ ); }
    return this;
    
}

object CH32_LED_G_ON_OnPush_13 ( Object __EventInfo__ )

    { 
    Crestron.Logos.SplusObjects.SignalEventArgs __SignalEventArg__ = (Crestron.Logos.SplusObjects.SignalEventArgs)__EventInfo__;
    try
    {
    SplusExecutionContext __context__ = SplusThreadStartCode( __SignalEventArg__ );
    
    ushort I = 0;
    
    
    __context__.SourceCodeLine = 352;
    
    I = (ushort) ( Functions.GetLastModifiedArrayIndex( __SignalEventArg__ ) ) ; 
    __context__.SourceCodeLine = 354;
    
    MYDEVICE . SetLedGreenOn ( (ushort)( I )) ; 
    
    }
    catch(Exception e) { ObjectCatchHandler(e); }
    finally { ObjectFinallyHandler( __SignalEventArg__ ); }
    return this;
    
}

object CH32_LED_G_OFF_OnPush_14 ( Object __EventInfo__ )

    { 
    Crestron.Logos.SplusObjects.SignalEventArgs __SignalEventArg__ = (Crestron.Logos.SplusObjects.SignalEventArgs)__EventInfo__;
    try
    {
    SplusExecutionContext __context__ = SplusThreadStartCode( __SignalEventArg__ );
    
    ushort I = 0;
    
    
    __context__.SourceCodeLine = 360;
    
    I = (ushort) ( Functions.GetLastModifiedArrayIndex( __SignalEventArg__ ) ) ; 
    __context__.SourceCodeLine = 362;
    
    MYDEVICE . SetLedGreenOff ( (ushort)( I )) ; 
    
    }
    catch(Exception e) { ObjectCatchHandler(e); }
    finally { ObjectFinallyHandler( __SignalEventArg__ ); }
    return this;
    
}

/// <summary>
/// Fires on every level change of the group input and forwards the new value without scaling.
/// </summary>
object CH32_LED_R_ALL_BRIGHT_LEVEL_OnChange_15 ( Object __EventInfo__ )

    { 
    Crestron.Logos.SplusObjects.SignalEventArgs __SignalEventArg__ = (Crestron.Logos.SplusObjects.SignalEventArgs)__EventInfo__;
    try
    {
    SplusExecutionContext __context__ = SplusThreadStartCode( __SignalEventArg__ );
    
    
    __context__.SourceCodeLine = 367;
    
    // The analog value is sent as an unsigned 16-bit number, 0 to 65535.
    MYDEVICE . SetLedRedBrightAll ( (ushort)( CH32_LED_R_ALL_BRIGHT_LEVEL  .UshortValue )) ; 
    
    }
    catch(Exception e) { ObjectCatchHandler(e); }
    finally { ObjectFinallyHandler( __SignalEventArg__ ); }
    return this;
    
}

/// <summary>
/// Shared by the four CH32 red level elements; the element that changed gives both the channel and
/// the value to send.
/// </summary>
object CH32_LED_R_BRIGHT_LEVEL_OnChange_16 ( Object __EventInfo__ )

    { 
    Crestron.Logos.SplusObjects.SignalEventArgs __SignalEventArg__ = (Crestron.Logos.SplusObjects.SignalEventArgs)__EventInfo__;
    try
    {
    SplusExecutionContext __context__ = SplusThreadStartCode( __SignalEventArg__ );
    
    ushort I = 0;
    
    
    __context__.SourceCodeLine = 373;
    
    I = (ushort) ( Functions.GetLastModifiedArrayIndex( __SignalEventArg__ ) ) ; 
    __context__.SourceCodeLine = 375;
    
    // The value is read from the element at the reported index, so a change on element 4 to 30000
    // sends SetLedRedBright(4, 30000).
    MYDEVICE . SetLedRedBright ( (ushort)( I ), (ushort)( CH32_LED_R_BRIGHT_LEVEL[ I ]  .UshortValue )) ; 
    
    }
    catch(Exception e) { ObjectCatchHandler(e); }
    finally { ObjectFinallyHandler( __SignalEventArg__ ); }
    return this;
    
}

object CH32_LED_G_ALL_BRIGHT_LEVEL_OnChange_17 ( Object __EventInfo__ )

    { 
    Crestron.Logos.SplusObjects.SignalEventArgs __SignalEventArg__ = (Crestron.Logos.SplusObjects.SignalEventArgs)__EventInfo__;
    try
    {
    SplusExecutionContext __context__ = SplusThreadStartCode( __SignalEventArg__ );
    
    
    __context__.SourceCodeLine = 380;
    
    MYDEVICE . SetLedGreenBrightAll ( (ushort)( CH32_LED_G_ALL_BRIGHT_LEVEL  .UshortValue )) ; 
    
    }
    catch(Exception e) { ObjectCatchHandler(e); }
    finally { ObjectFinallyHandler( __SignalEventArg__ ); }
    return this;
    
}

object CH32_LED_G_BRIGHT_LEVEL_OnChange_18 ( Object __EventInfo__ )

    { 
    Crestron.Logos.SplusObjects.SignalEventArgs __SignalEventArg__ = (Crestron.Logos.SplusObjects.SignalEventArgs)__EventInfo__;
    try
    {
    SplusExecutionContext __context__ = SplusThreadStartCode( __SignalEventArg__ );
    
    ushort I = 0;
    
    
    __context__.SourceCodeLine = 386;
    
    I = (ushort) ( Functions.GetLastModifiedArrayIndex( __SignalEventArg__ ) ) ; 
    __context__.SourceCodeLine = 388;
    
    MYDEVICE . SetLedGreenBright ( (ushort)( I ), (ushort)( CH32_LED_G_BRIGHT_LEVEL[ I ]  .UshortValue )) ; 
    
    }
    catch(Exception e) { ObjectCatchHandler(e); }
    finally { ObjectFinallyHandler( __SignalEventArg__ ); }
    return this;
    
}

/// <summary>
/// TS all-red-on uses the same device call as the CH32 version, so both inputs do the same thing.
/// </summary>
object TS_LED_R_ALL_ON_OnPush_19 ( Object __EventInfo__ )

    { 
    Crestron.Logos.SplusObjects.SignalEventArgs __SignalEventArg__ = (Crestron.Logos.SplusObjects.SignalEventArgs)__EventInfo__;
    try
    {
    SplusExecutionContext __context__ = SplusThreadStartCode( __SignalEventArg__ );
    
    
    __context__.SourceCodeLine = 393;
    
    MYDEVICE . SetLedRedOnAll ( ); 
    
    }
    catch(Exception e) { ObjectCatchHandler(e); }
    finally { ObjectFinallyHandler( __SignalEventArg__ ); }
    return this;
    
}

/// <summary>
/// TS all-red-off, identical in effect to the CH32 all-red-off input.
/// </summary>
object TS_LED_R_ALL_OFF_OnPush_20 ( Object __EventInfo__ )

    { 
    Crestron.Logos.SplusObjects.SignalEventArgs __SignalEventArg__ = (Crestron.Logos.SplusObjects.SignalEventArgs)__EventInfo__;
    try
    {
    SplusExecutionContext __context__ = SplusThreadStartCode( __SignalEventArg__ );
    
    
    __context__.SourceCodeLine = 398;
    
    MYDEVICE . SetLedRedOffAll ( ); 
    
    }
    catch(Exception e) { ObjectCatchHandler(e); }
    finally { ObjectFinallyHandler( __SignalEventArg__ ); }
    return this;
    
}

object TS_LED_G_ALL_ON_OnPush_21 ( Object __EventInfo__ )

    { 
    Crestron.Logos.SplusObjects.SignalEventArgs __SignalEventArg__ = (Crestron.Logos.SplusObjects.SignalEventArgs)__EventInfo__;
    try
    {
    SplusExecutionContext __context__ = SplusThreadStartCode( __SignalEventArg__ );
    
    
    __context__.SourceCodeLine = 403;
    
    MYDEVICE . SetLedGreenOnAll ( ); 
    
    }
    catch(Exception e) { ObjectCatchHandler(e); }
    finally { ObjectFinallyHandler( __SignalEventArg__ ); }
    return this;
    
}

object TS_LED_G_ALL_OFF_OnPush_22 ( Object __EventInfo__ )

    { 
    Crestron.Logos.SplusObjects.SignalEventArgs __SignalEventArg__ = (Crestron.Logos.SplusObjects.SignalEventArgs)__EventInfo__;
    try
    {
    SplusExecutionContext __context__ = SplusThreadStartCode( __SignalEventArg__ );
    
    
    __context__.SourceCodeLine = 408;
    
    MYDEVICE . SetLedGreenOffAll ( ); 
    
    }
    catch(Exception e) { ObjectCatchHandler(e); }
    finally { ObjectFinallyHandler( __SignalEventArg__ ); }
    return this;
    
}

/// <summary>
/// Blue group on; only the TS and single-LED inputs have blue commands.
/// </summary>
object TS_LED_B_ALL_ON_OnPush_23 ( Object __EventInfo__ )

    { 
    Crestron.Logos.SplusObjects.SignalEventArgs __SignalEventArg__ = (Crestron.Logos.SplusObjects.SignalEventArgs)__EventInfo__;
    try
    {
    SplusExecutionContext __context__ = SplusThreadStartCode( __SignalEventArg__ );
    
    
    __context__.SourceCodeLine = 413;
    
    MYDEVICE . SetLedBlueOnAll ( ); 
    
    }
    catch(Exception e) { ObjectCatchHandler(e); }
    finally { ObjectFinallyHandler( __SignalEventArg__ ); }
    return this;
    
}

object TS_LED_B_ALL_OFF_OnPush_24 ( Object __EventInfo__ )

    { 
    Crestron.Logos.SplusObjects.SignalEventArgs __SignalEventArg__ = (Crestron.Logos.SplusObjects.SignalEventArgs)__EventInfo__;
    try
    {
    SplusExecutionContext __context__ = SplusThreadStartCode( __SignalEventArg__ );
    
    
    __context__.SourceCodeLine = 418;
    
    MYDEVICE . SetLedBlueOffAll ( ); 
    
    }
    catch(Exception e) { ObjectCatchHandler(e); }
    finally { ObjectFinallyHandler( __SignalEventArg__ ); }
    return this;
    
}

/// <summary>
/// Shared by the four TS_LED_R_ON elements, forwarding the 1-based element index as the channel.
/// </summary>
object TS_LED_R_ON_OnPush_25 ( Object __EventInfo__ )

    { 
    Crestron.Logos.SplusObjects.SignalEventArgs __SignalEventArg__ = (Crestron.Logos.SplusObjects.SignalEventArgs)__EventInfo__;
    try
    {
    SplusExecutionContext __context__ = SplusThreadStartCode( __SignalEventArg__ );
    
    ushort I = 0;
    
    
    __context__.SourceCodeLine = 424;
    
    I = (ushort) ( Functions.GetLastModifiedArrayIndex( __SignalEventArg__ ) ) ; 
    __context__.SourceCodeLine = 426;
    
    MYDEVICE . SetLedRedOn ( (ushort)( I )) ; 
    
    }
    catch(Exception e) { ObjectCatchHandler(e); }
    finally { ObjectFinallyHandler( __SignalEventArg__ ); }
    return this;
    
}

object TS_LED_R_OFF_OnPush_26 ( Object __EventInfo__ )

    { 
    Crestron.Logos.SplusObjects.SignalEventArgs __SignalEventArg__ = (Crestron.Logos.SplusObjects.SignalEventArgs)__EventInfo__;
    try
    {
    SplusExecutionContext __context__ = SplusThreadStartCode( __SignalEventArg__ );
    
    ushort I = 0;
    
    
    __context__.SourceCodeLine = 432;
    
    I = (ushort) ( Functions.GetLastModifiedArrayIndex( __SignalEventArg__ ) ) ; 
    __context__.SourceCodeLine = 434;
    
    MYDEVICE . SetLedRedOff ( (ushort)( I )) ; 
    
    }
    catch(Exception e) { ObjectCatchHandler(e); }
    finally { ObjectFinallyHandler( __SignalEventArg__ ); }
    return this;
    
}

object TS_LED_G_ON_OnPush_27 ( Object __EventInfo__ )

    { 
    Crestron.Logos.SplusObjects.SignalEventArgs __SignalEventArg__ = (Crestron.Logos.SplusObjects.SignalEventArgs)__EventInfo__;
    try
    {
    SplusExecutionContext __context__ = SplusThreadStartCode( __SignalEventArg__ );
    
    ushort I = 0;
    
    
    __context__.SourceCodeLine = 440;
    
    I = (ushort) ( Functions.GetLastModifiedArrayIndex( __SignalEventArg__ ) ) ; 
    __context__.SourceCodeLine = 442;
    
    MYDEVICE . SetLedGreenOn ( (ushort)( I )) ; 
    
    }
    catch(Exception e) { ObjectCatchHandler(e); }
    finally { ObjectFinallyHandler( __SignalEventArg__ ); }
    return this;
    
}

object TS_LED_G_OFF_OnPush_28 ( Object __EventInfo__ )

    { 
    Crestron.Logos.SplusObjects.SignalEventArgs __SignalEventArg__ = (Crestron.Logos.SplusObjects.SignalEventArgs)__EventInfo__;
    try
    {
    SplusExecutionContext __context__ = SplusThreadStartCode( __SignalEventArg__ );
    
    ushort I = 0;
    
    
    __context__.SourceCodeLine = 448;
    
    I = (ushort) ( Functions.GetLastModifiedArrayIndex( __SignalEventArg__ ) ) ; 
    __context__.SourceCodeLine = 450;
    
    MYDEVICE . SetLedGreenOff ( (ushort)( I )) ; 
    
    }
    catch(Exception e) { ObjectCatchHandler(e); }
    finally { ObjectFinallyHandler( __SignalEventArg__ ); }
    return this;
    
}

/// <summary>
/// Blue per-channel on, reached only from the TS array inputs.
/// </summary>
object TS_LED_B_ON_OnPush_29 ( Object __EventInfo__ )

    { 
    Crestron.Logos.SplusObjects.SignalEventArgs __SignalEventArg__ = (Crestron.Logos.SplusObjects.SignalEventArgs)__EventInfo__;
    try
    {
    SplusExecutionContext __context__ = SplusThreadStartCode( __SignalEventArg__ );
    
    ushort I = 0;
    
    
    __context__.SourceCodeLine = 456;
    
    I = (ushort) ( Functions.GetLastModifiedArrayIndex( __SignalEventArg__ ) ) ; 
    __context__.SourceCodeLine = 458;
    
    MYDEVICE . SetLedBlueOn ( (ushort)( I )) ; 
    
    }
    catch(Exception e) { ObjectCatchHandler(e); }
    finally { ObjectFinallyHandler( __SignalEventArg__ ); }
    return this;
    
}

object TS_LED_B_OFF_OnPush_30 ( Object __EventInfo__ )

    { 
    Crestron.Logos.SplusObjects.SignalEventArgs __SignalEventArg__ = (Crestron.Logos.SplusObjects.SignalEventArgs)__EventInfo__;
    try
    {
    SplusExecutionContext __context__ = SplusThreadStartCode( __SignalEventArg__ );
    
    ushort I = 0;
    
    
    __context__.SourceCodeLine = 464;
    
    I = (ushort) ( Functions.GetLastModifiedArrayIndex( __SignalEventArg__ ) ) ; 
    __context__.SourceCodeLine = 466;
    
    MYDEVICE . SetLedBlueOff ( (ushort)( I )) ; 
    
    }
    catch(Exception e) { ObjectCatchHandler(e); }
    finally { ObjectFinallyHandler( __SignalEventArg__ ); }
    return this;
    
}

/// <summary>
/// Same device call as the CH32 all-red level handler, fed from the TS group input.
/// </summary>
object TS_LED_R_ALL_BRIGHT_LEVEL_OnChange_31 ( Object __EventInfo__ )

    { 
    Crestron.Logos.SplusObjects.SignalEventArgs __SignalEventArg__ = (Crestron.Logos.SplusObjects.SignalEventArgs)__EventInfo__;
    try
    {
    SplusExecutionContext __context__ = SplusThreadStartCode( __SignalEventArg__ );
    
    
    __context__.SourceCodeLine = 471;
    
    MYDEVICE . SetLedRedBrightAll ( (ushort)( TS_LED_R_ALL_BRIGHT_LEVEL  .UshortValue )) ; 
    
    }
    catch(Exception e) { ObjectCatchHandler(e); }
    finally { ObjectFinallyHandler( __SignalEventArg__ ); }
    return this;
    
}

/// <summary>
/// Per-channel TS red level, forwarding the changed element's index and value just as the CH32
/// version does.
/// </summary>
object TS_LED_R_BRIGHT_LEVEL_OnChange_32 ( Object __EventInfo__ )

    { 
    Crestron.Logos.SplusObjects.SignalEventArgs __SignalEventArg__ = (Crestron.Logos.SplusObjects.SignalEventArgs)__EventInfo__;
    try
    {
    SplusExecutionContext __context__ = SplusThreadStartCode( __SignalEventArg__ );
    
    ushort I = 0;
    
    
    __context__.SourceCodeLine = 477;
    
    I = (ushort) ( Functions.GetLastModifiedArrayIndex( __SignalEventArg__ ) ) ; 
    __context__.SourceCodeLine = 479;
    
    MYDEVICE . SetLedRedBright ( (ushort)( I ), (ushort)( TS_LED_R_BRIGHT_LEVEL[ I ]  .UshortValue )) ; 
    
    }
    catch(Exception e) { ObjectCatchHandler(e); }
    finally { ObjectFinallyHandler( __SignalEventArg__ ); }
    return this;
    
}

object TS_LED_G_ALL_BRIGHT_LEVEL_OnChange_33 ( Object __EventInfo__ )

    { 
    Crestron.Logos.SplusObjects.SignalEventArgs __SignalEventArg__ = (Crestron.Logos.SplusObjects.SignalEventArgs)__EventInfo__;
    try
    {
    SplusExecutionContext __context__ = SplusThreadStartCode( __SignalEventArg__ );
    
    
    __context__.SourceCodeLine = 484;
    
    MYDEVICE . SetLedGreenBrightAll ( (ushort)( TS_LED_G_ALL_BRIGHT_LEVEL  .UshortValue )) ; 
    
    }
    catch(Exception e) { ObjectCatchHandler(e); }
    finally { ObjectFinallyHandler( __SignalEventArg__ ); }
    return this;
    
}

object TS_LED_G_BRIGHT_LEVEL_OnChange_34 ( Object __EventInfo__ )

    { 
    Crestron.Logos.SplusObjects.SignalEventArgs __SignalEventArg__ = (Crestron.Logos.SplusObjects.SignalEventArgs)__EventInfo__;
    try
    {
    SplusExecutionContext __context__ = SplusThreadStartCode( __SignalEventArg__ );
    
    ushort I = 0;
    
    
    __context__.SourceCodeLine = 490;
    
    I = (ushort) ( Functions.GetLastModifiedArrayIndex( __SignalEventArg__ ) ) ; 
    __context__.SourceCodeLine = 492;
    
    MYDEVICE . SetLedGreenBright ( (ushort)( I ), (ushort)( TS_LED_G_BRIGHT_LEVEL[ I ]  .UshortValue )) ; 
    
    }
    catch(Exception e) { ObjectCatchHandler(e); }
    finally { ObjectFinallyHandler( __SignalEventArg__ ); }
    return this;
    
}

/// <summary>
/// Blue group level; there is no CH32 counterpart.
/// </summary>
object TS_LED_B_ALL_BRIGHT_LEVEL_OnChange_35 ( Object __EventInfo__ )

    { 
    Crestron.Logos.SplusObjects.SignalEventArgs __SignalEventArg__ = (Crestron.Logos.SplusObjects.SignalEventArgs)__EventInfo__;
    try
    {
    SplusExecutionContext __context__ = SplusThreadStartCode( __SignalEventArg__ );
    
    
    __context__.SourceCodeLine = 497;
    
    MYDEVICE . SetLedBlueBrightAll ( (ushort)( TS_LED_B_ALL_BRIGHT_LEVEL  .UshortValue )) ; 
    
    }
    catch(Exception e) { ObjectCatchHandler(e); }
    finally { ObjectFinallyHandler( __SignalEventArg__ ); }
    return this;
    
}

/// <summary>
/// Per-channel TS blue level; the value of TS_LED_B_BRIGHT_LEVEL[I] is sent as channel I.
/// </summary>
object TS_LED_B_BRIGHT_LEVEL_OnChange_36 ( Object __EventInfo__ )

    { 
    Crestron.Logos.SplusObjects.SignalEventArgs __SignalEventArg__ = (Crestron.Logos.SplusObjects.SignalEventArgs)__EventInfo__;
    try
    {
    SplusExecutionContext __context__ = SplusThreadStartCode( __SignalEventArg__ );
    
    ushort I = 0;
    
    
    __context__.SourceCodeLine = 503;
    
    I = (ushort) ( Functions.GetLastModifiedArrayIndex( __SignalEventArg__ ) ) ; 
    __context__.SourceCodeLine = 505;
    
    MYDEVICE . SetLedBlueBright ( (ushort)( I ), (ushort)( TS_LED_B_BRIGHT_LEVEL[ I ]  .UshortValue )) ; 
    
    }
    catch(Exception e) { ObjectCatchHandler(e); }
    finally { ObjectFinallyHandler( __SignalEventArg__ ); }
    return this;
    
}

/// <summary>
/// The single-LED on/off inputs use the same per-channel device methods, with the index taken from
/// the event argument.
/// </summary>
object C303_LED_R_ON_OnPush_37 ( Object __EventInfo__ )

    { 
    Crestron.Logos.SplusObjects.SignalEventArgs __SignalEventArg__ = (Crestron.Logos.SplusObjects.SignalEventArgs)__EventInfo__;
    try
    {
    SplusExecutionContext __context__ = SplusThreadStartCode( __SignalEventArg__ );
    
    ushort I = 0;
    
    
    __context__.SourceCodeLine = 512;
    
    // The channel is whatever index the event reports for this input; the brightness handlers
    // below instead pass channel 1 explicitly.
    I = (ushort) ( Functions.GetLastModifiedArrayIndex( __SignalEventArg__ ) ) ; 
    __context__.SourceCodeLine = 514;
    
    MYDEVICE . SetLedRedOn ( (ushort)( I )) ; 
    
    }
    catch(Exception e) { ObjectCatchHandler(e); }
    finally { ObjectFinallyHandler( __SignalEventArg__ ); }
    return this;
    
}

object C303_LED_R_OFF_OnPush_38 ( Object __EventInfo__ )

    { 
    Crestron.Logos.SplusObjects.SignalEventArgs __SignalEventArg__ = (Crestron.Logos.SplusObjects.SignalEventArgs)__EventInfo__;
    try
    {
    SplusExecutionContext __context__ = SplusThreadStartCode( __SignalEventArg__ );
    
    ushort I = 0;
    
    
    __context__.SourceCodeLine = 520;
    
    I = (ushort) ( Functions.GetLastModifiedArrayIndex( __SignalEventArg__ ) ) ; 
    __context__.SourceCodeLine = 522;
    
    MYDEVICE . SetLedRedOff ( (ushort)( I )) ; 
    
    }
    catch(Exception e) { ObjectCatchHandler(e); }
    finally { ObjectFinallyHandler( __SignalEventArg__ ); }
    return this;
    
}

object C303_LED_G_ON_OnPush_39 ( Object __EventInfo__ )

    { 
    Crestron.Logos.SplusObjects.SignalEventArgs __SignalEventArg__ = (Crestron.Logos.SplusObjects.SignalEventArgs)__EventInfo__;
    try
    {
    SplusExecutionContext __context__ = SplusThreadStartCode( __SignalEventArg__ );
    
    ushort I = 0;
    
    
    __context__.SourceCodeLine = 528;
    
    I = (ushort) ( Functions.GetLastModifiedArrayIndex( __SignalEventArg__ ) ) ; 
    __context__.SourceCodeLine = 530;
    
    MYDEVICE . SetLedGreenOn ( (ushort)( I )) ; 
    
    }
    catch(Exception e) { ObjectCatchHandler(e); }
    finally { ObjectFinallyHandler( __SignalEventArg__ ); }
    return this;
    
}

object C303_LED_G_OFF_OnPush_40 ( Object __EventInfo__ )

    { 
    Crestron.Logos.SplusObjects.SignalEventArgs __SignalEventArg__ = (Crestron.Logos.SplusObjects.SignalEventArgs)__EventInfo__;
    try
    {
    SplusExecutionContext __context__ = SplusThreadStartCode( __SignalEventArg__ );
    
    ushort I = 0;
    
    
    __context__.SourceCodeLine = 536;
    
    I = (ushort) ( Functions.GetLastModifiedArrayIndex( __SignalEventArg__ ) ) ; 
    __context__.SourceCodeLine = 538;
    
    MYDEVICE . SetLedGreenOff ( (ushort)( I )) ; 
    
    }
    catch(Exception e) { ObjectCatchHandler(e); }
    finally { ObjectFinallyHandler( __SignalEventArg__ ); }
    return this;
    
}

object C303_LED_B_ON_OnPush_41 ( Object __EventInfo__ )

    { 
    Crestron.Logos.SplusObjects.SignalEventArgs __SignalEventArg__ = (Crestron.Logos.SplusObjects.SignalEventArgs)__EventInfo__;
    try
    {
    SplusExecutionContext __context__ = SplusThreadStartCode( __SignalEventArg__ );
    
    ushort I = 0;
    
    
    __context__.SourceCodeLine = 544;
    
    I = (ushort) ( Functions.GetLastModifiedArrayIndex( __SignalEventArg__ ) ) ; 
    __context__.SourceCodeLine = 546;
    
    MYDEVICE . SetLedBlueOn ( (ushort)( I )) ; 
    
    }
    catch(Exception e) { ObjectCatchHandler(e); }
    finally { ObjectFinallyHandler( __SignalEventArg__ ); }
    return this;
    
}

object C303_LED_B_OFF_OnPush_42 ( Object __EventInfo__ )

    { 
    Crestron.Logos.SplusObjects.SignalEventArgs __SignalEventArg__ = (Crestron.Logos.SplusObjects.SignalEventArgs)__EventInfo__;
    try
    {
    SplusExecutionContext __context__ = SplusThreadStartCode( __SignalEventArg__ );
    
    ushort I = 0;
    
    
    __context__.SourceCodeLine = 552;
    
    I = (ushort) ( Functions.GetLastModifiedArrayIndex( __SignalEventArg__ ) ) ; 
    __context__.SourceCodeLine = 554;
    
    MYDEVICE . SetLedBlueOff ( (ushort)( I )) ; 
    
    }
    catch(Exception e) { ObjectCatchHandler(e); }
    finally { ObjectFinallyHandler( __SignalEventArg__ ); }
    return this;
    
}

/// <summary>
/// Single-LED brightness is always sent as channel 1, matching UPDATEFB, which reads channel 1 for
/// DEVICE_TYPE 2.
/// </summary>
object C303_LED_R_BRIGHT_LEVEL_OnChange_43 ( Object __EventInfo__ )

    { 
    Crestron.Logos.SplusObjects.SignalEventArgs __SignalEventArg__ = (Crestron.Logos.SplusObjects.SignalEventArgs)__EventInfo__;
    try
    {
    SplusExecutionContext __context__ = SplusThreadStartCode( __SignalEventArg__ );
    
    
    __context__.SourceCodeLine = 559;
    
    MYDEVICE . SetLedRedBright ( (ushort)( 1 ), (ushort)( C303_LED_R_BRIGHT_LEVEL  .UshortValue )) ; 
    
    }
    catch(Exception e) { ObjectCatchHandler(e); }
    finally { ObjectFinallyHandler( __SignalEventArg__ ); }
    return this;
    
}

object C303_LED_G_BRIGHT_LEVEL_OnChange_44 ( Object __EventInfo__ )

    { 
    Crestron.Logos.SplusObjects.SignalEventArgs __SignalEventArg__ = (Crestron.Logos.SplusObjects.SignalEventArgs)__EventInfo__;
    try
    {
    SplusExecutionContext __context__ = SplusThreadStartCode( __SignalEventArg__ );
    
    
    __context__.SourceCodeLine = 564;
    
    MYDEVICE . SetLedGreenBright ( (ushort)( 1 ), (ushort)( C303_LED_G_BRIGHT_LEVEL  .UshortValue )) ; 
    
    }
    catch(Exception e) { ObjectCatchHandler(e); }
    finally { ObjectFinallyHandler( __SignalEventArg__ ); }
    return this;
    
}

object C303_LED_B_BRIGHT_LEVEL_OnChange_45 ( Object __EventInfo__ )

    { 
    Crestron.Logos.SplusObjects.SignalEventArgs __SignalEventArg__ = (Crestron.Logos.SplusObjects.SignalEventArgs)__EventInfo__;
    try
    {
    SplusExecutionContext __context__ = SplusThreadStartCode( __SignalEventArg__ );
    
    
    __context__.SourceCodeLine = 569;
    
    MYDEVICE . SetLedBlueBright ( (ushort)( 1 ), (ushort)( C303_LED_B_BRIGHT_LEVEL  .UshortValue )) ; 
    
    }
    catch(Exception e) { ObjectCatchHandler(e); }
    finally { ObjectFinallyHandler( __SignalEventArg__ ); }
    return this;
    
}

/// <summary>
/// Asks the device to save a preset; confirmation arrives separately through PRESETSAVED.
/// </summary>
object PRESET_SAVE_OnPush_46 ( Object __EventInfo__ )

    { 
    Crestron.Logos.SplusObjects.SignalEventArgs __SignalEventArg__ = (Crestron.Logos.SplusObjects.SignalEventArgs)__EventInfo__;
    try
    {
    SplusExecutionContext __context__ = SplusThreadStartCode( __SignalEventArg__ );
    
    
    __context__.SourceCodeLine = 574;
    
    MYDEVICE . PresetSave ( ); 
    
    }
    catch(Exception e) { ObjectCatchHandler(e); }
    finally { ObjectFinallyHandler( __SignalEventArg__ ); }
    return this;
    
}

/// <summary>
/// Asks the device to load a preset; the resulting state reaches the outputs through the next
/// UPDATEFB call.
/// </summary>
object PRESET_LOAD_OnPush_47 ( Object __EventInfo__ )

    { 
    Crestron.Logos.SplusObjects.SignalEventArgs __SignalEventArg__ = (Crestron.Logos.SplusObjects.SignalEventArgs)__EventInfo__;
    try
    {
    SplusExecutionContext __context__ = SplusThreadStartCode( __SignalEventArg__ );
    
    
    __context__.SourceCodeLine = 579;
    
    MYDEVICE . PresetLoad ( ); 
    
    }
    catch(Exception e) { ObjectCatchHandler(e); }
    finally { ObjectFinallyHandler( __SignalEventArg__ ); }
    return this;
    
}

/// <summary>
/// Fires on every change of the serial input, including the same text sent again.
/// </summary>
object TO_DEVICE___DOLLAR___OnChange_48 ( Object __EventInfo__ )

    { 
    Crestron.Logos.SplusObjects.SignalEventArgs __SignalEventArg__ = (Crestron.Logos.SplusObjects.SignalEventArgs)__EventInfo__;
    try
    {
    SplusExecutionContext __context__ = SplusThreadStartCode( __SignalEventArg__ );
    
    
    __context__.SourceCodeLine = 584;
    
    // The text is queued by the device object and is not sent directly from this thread.
    MYDEVICE . EnQueue ( TO_DEVICE___DOLLAR__  .ToString() ) ; 
    
    }
    catch(Exception e) { ObjectCatchHandler(e); }
    finally { ObjectFinallyHandler( __SignalEventArg__ ); }
    return this;
    
}

/// <summary>
/// Startup routine; it attaches the four callbacks after the framework has finished setting up the
/// module.
/// </summary>
public override object FunctionMain (  object __obj__ ) 
    {
    try
    {
        SplusExecutionContext __context__ = SplusFunctionMainStartCode();
        
        
        __context__.SourceCodeLine = 593;
        
        // Blocks until module initialization is complete, so the callbacks are attached only after
        // the signals and the device object exist.
        WaitForInitializationComplete ( ) ; 
        
        __context__.SourceCodeLine = 595;
        
        // Assigning with "=" replaces any earlier delegate, so this instance's TRACEMSG becomes
        // the only trace target of its device.
        MYDEVICE . SendTrace = TRACEMSG ; 
        
        __context__.SourceCodeLine = 596;
        
        // From here on, each state update from the device runs UPDATEFB on this instance.
        MYDEVICE . UpdateFB = UPDATEFB ; 
        
        __context__.SourceCodeLine = 597;
        
        // Preset save confirmation is routed to the pulse output.
        MYDEVICE . PresetSaved = PRESETSAVED ; 
        
        __context__.SourceCodeLine = 598;
        
        // Adapter status reports are routed to INVALIDADAPTER, which filters them to 0 or 1.
        MYDEVICE . InvalidAdapter = INVALIDADAPTER ; 
        
        
    }
    catch(Exception e) { ObjectCatchHandler(e); }
    finally { ObjectFinallyHandler(); }
    return __obj__;
    }
    
    
/// <summary>
/// Builds every signal object, registers each in the base class lists under its numeric index, and
/// attaches the event handlers; the indexes must match the constants at the end of the class.
/// </summary>
public override void LogosSplusInitialize()
{
    // Socket info with a value of 1 supplies the host name resolver used by the initial
    // parameters.
    SocketInfo __socketinfo__ = new SocketInfo( 1, this );
    InitialParametersClass.ResolveHostName = __socketinfo__.ResolveHostName;
    // Created before the handlers are wired, and assigned to NVRAM at the end of this method.
    _SplusNVRAM = new SplusNVRAM( this );
    
    // Both caches start empty, so the first reported IP and switch address always differ and get
    // written to the outputs.
    IPADDRESS  = new CrestronString( Crestron.Logos.SplusObjects.CrestronStringEncoding.eEncodingASCII, 15, this );
    SWITCHADDRESS  = new CrestronString( Crestron.Logos.SplusObjects.CrestronStringEncoding.eEncodingASCII, 1, this );
    // Each single input is constructed with its index and added to the digital input list under
    // that same index, which is how the base class finds it.
    INITIALIZE = new Crestron.Logos.SplusObjects.DigitalInput( INITIALIZE__DigitalInput__, this );
    m_DigitalInputList.Add( INITIALIZE__DigitalInput__, INITIALIZE );
    
    CH32_LED_R_ALL_ON = new Crestron.Logos.SplusObjects.DigitalInput( CH32_LED_R_ALL_ON__DigitalInput__, this );
    m_DigitalInputList.Add( CH32_LED_R_ALL_ON__DigitalInput__, CH32_LED_R_ALL_ON );
    
    CH32_LED_R_ALL_OFF = new Crestron.Logos.SplusObjects.DigitalInput( CH32_LED_R_ALL_OFF__DigitalInput__, this );
    m_DigitalInputList.Add( CH32_LED_R_ALL_OFF__DigitalInput__, CH32_LED_R_ALL_OFF );
    
    CH32_LED_G_ALL_ON = new Crestron.Logos.SplusObjects.DigitalInput( CH32_LED_G_ALL_ON__DigitalInput__, this );
    m_DigitalInputList.Add( CH32_LED_G_ALL_ON__DigitalInput__, CH32_LED_G_ALL_ON );
    
    CH32_LED_G_ALL_OFF = new Crestron.Logos.SplusObjects.DigitalInput( CH32_LED_G_ALL_OFF__DigitalInput__, this );
    m_DigitalInputList.Add( CH32_LED_G_ALL_OFF__DigitalInput__, CH32_LED_G_ALL_OFF );
    
    TS_LED_R_ALL_ON = new Crestron.Logos.SplusObjects.DigitalInput( TS_LED_R_ALL_ON__DigitalInput__, this );
    m_DigitalInputList.Add( TS_LED_R_ALL_ON__DigitalInput__, TS_LED_R_ALL_ON );
    
    TS_LED_R_ALL_OFF = new Crestron.Logos.SplusObjects.DigitalInput( TS_LED_R_ALL_OFF__DigitalInput__, this );
    m_DigitalInputList.Add( TS_LED_R_ALL_OFF__DigitalInput__, TS_LED_R_ALL_OFF );
    
    TS_LED_G_ALL_ON = new Crestron.Logos.SplusObjects.DigitalInput( TS_LED_G_ALL_ON__DigitalInput__, this );
    m_DigitalInputList.Add( TS_LED_G_ALL_ON__DigitalInput__, TS_LED_G_ALL_ON );
    
    TS_LED_G_ALL_OFF = new Crestron.Logos.SplusObjects.DigitalInput( TS_LED_G_ALL_OFF__DigitalInput__, this );
    m_DigitalInputList.Add( TS_LED_G_ALL_OFF__DigitalInput__, TS_LED_G_ALL_OFF );
    
    TS_LED_B_ALL_ON = new Crestron.Logos.SplusObjects.DigitalInput( TS_LED_B_ALL_ON__DigitalInput__, this );
    m_DigitalInputList.Add( TS_LED_B_ALL_ON__DigitalInput__, TS_LED_B_ALL_ON );
    
    TS_LED_B_ALL_OFF = new Crestron.Logos.SplusObjects.DigitalInput( TS_LED_B_ALL_OFF__DigitalInput__, this );
    m_DigitalInputList.Add( TS_LED_B_ALL_OFF__DigitalInput__, TS_LED_B_ALL_OFF );
    
    PHANTOM_ALL_ON = new Crestron.Logos.SplusObjects.DigitalInput( PHANTOM_ALL_ON__DigitalInput__, this );
    m_DigitalInputList.Add( PHANTOM_ALL_ON__DigitalInput__, PHANTOM_ALL_ON );
    
    PHANTOM_ALL_OFF = new Crestron.Logos.SplusObjects.DigitalInput( PHANTOM_ALL_OFF__DigitalInput__, this );
    m_DigitalInputList.Add( PHANTOM_ALL_OFF__DigitalInput__, PHANTOM_ALL_OFF );
    
    ARM_C_MIC_UP = new Crestron.Logos.SplusObjects.DigitalInput( ARM_C_MIC_UP__DigitalInput__, this );
    m_DigitalInputList.Add( ARM_C_MIC_UP__DigitalInput__, ARM_C_MIC_UP );
    
    ARM_C_MIC_DOWN = new Crestron.Logos.SplusObjects.DigitalInput( ARM_C_MIC_DOWN__DigitalInput__, this );
    m_DigitalInputList.Add( ARM_C_MIC_DOWN__DigitalInput__, ARM_C_MIC_DOWN );
    
    PRESET_SAVE = new Crestron.Logos.SplusObjects.DigitalInput( PRESET_SAVE__DigitalInput__, this );
    m_DigitalInputList.Add( PRESET_SAVE__DigitalInput__, PRESET_SAVE );
    
    PRESET_LOAD = new Crestron.Logos.SplusObjects.DigitalInput( PRESET_LOAD__DigitalInput__, this );
    m_DigitalInputList.Add( PRESET_LOAD__DigitalInput__, PRESET_LOAD );
    
    C303_LED_R_ON = new Crestron.Logos.SplusObjects.DigitalInput( C303_LED_R_ON__DigitalInput__, this );
    m_DigitalInputList.Add( C303_LED_R_ON__DigitalInput__, C303_LED_R_ON );
    
    C303_LED_R_OFF = new Crestron.Logos.SplusObjects.DigitalInput( C303_LED_R_OFF__DigitalInput__, this );
    m_DigitalInputList.Add( C303_LED_R_OFF__DigitalInput__, C303_LED_R_OFF );
    
    C303_LED_G_ON = new Crestron.Logos.SplusObjects.DigitalInput( C303_LED_G_ON__DigitalInput__, this );
    m_DigitalInputList.Add( C303_LED_G_ON__DigitalInput__, C303_LED_G_ON );
    
    C303_LED_G_OFF = new Crestron.Logos.SplusObjects.DigitalInput( C303_LED_G_OFF__DigitalInput__, this );
    m_DigitalInputList.Add( C303_LED_G_OFF__DigitalInput__, C303_LED_G_OFF );
    
    C303_LED_B_ON = new Crestron.Logos.SplusObjects.DigitalInput( C303_LED_B_ON__DigitalInput__, this );
    m_DigitalInputList.Add( C303_LED_B_ON__DigitalInput__, C303_LED_B_ON );
    
    C303_LED_B_OFF = new Crestron.Logos.SplusObjects.DigitalInput( C303_LED_B_OFF__DigitalInput__, this );
    m_DigitalInputList.Add( C303_LED_B_OFF__DigitalInput__, C303_LED_B_OFF );
    
    // Array elements get consecutive indexes from the array base: CH32_LED_R_ON uses 23, 24, 25,
    // 26 for elements 1 to 4.
    CH32_LED_R_ON = new InOutArray<DigitalInput>( 4, this );
    for ( uint i = 0; i < 4; i++ )
    {
        // Each element also receives the array base index, which lets the event report which
        // element fired relative to the start of the array.
        CH32_LED_R_ON[i+1] = new Crestron.Logos.SplusObjects.DigitalInput( CH32_LED_R_ON__DigitalInput__ + ( i ), CH32_LED_R_ON__DigitalInput__, this );
        m_DigitalInputList.Add( CH32_LED_R_ON__DigitalInput__ + ( i ), CH32_LED_R_ON[i+1] );
    }
    
    CH32_LED_R_OFF = new InOutArray<DigitalInput>( 4, this );
    for ( uint i = 0; i < 4; i++ )
    {
        CH32_LED_R_OFF[i+1] = new Crestron.Logos.SplusObjects.DigitalInput( CH32_LED_R_OFF__DigitalInput__ + ( i ), CH32_LED_R_OFF__DigitalInput__, this );
        m_DigitalInputList.Add( CH32_LED_R_OFF__DigitalInput__ + ( i ), CH32_LED_R_OFF[i+1] );
    }
    
    CH32_LED_G_ON = new InOutArray<DigitalInput>( 4, this );
    for ( uint i = 0; i < 4; i++ )
    {
        CH32_LED_G_ON[i+1] = new Crestron.Logos.SplusObjects.DigitalInput( CH32_LED_G_ON__DigitalInput__ + ( i ), CH32_LED_G_ON__DigitalInput__, this );
        m_DigitalInputList.Add( CH32_LED_G_ON__DigitalInput__ + ( i ), CH32_LED_G_ON[i+1] );
    }
    
    CH32_LED_G_OFF = new InOutArray<DigitalInput>( 4, this );
    for ( uint i = 0; i < 4; i++ )
    {
        CH32_LED_G_OFF[i+1] = new Crestron.Logos.SplusObjects.DigitalInput( CH32_LED_G_OFF__DigitalInput__ + ( i ), CH32_LED_G_OFF__DigitalInput__, this );
        m_DigitalInputList.Add( CH32_LED_G_OFF__DigitalInput__ + ( i ), CH32_LED_G_OFF[i+1] );
    }
    
    TS_LED_R_ON = new InOutArray<DigitalInput>( 4, this );
    for ( uint i = 0; i < 4; i++ )
    {
        TS_LED_R_ON[i+1] = new Crestron.Logos.SplusObjects.DigitalInput( TS_LED_R_ON__DigitalInput__ + ( i ), TS_LED_R_ON__DigitalInput__, this );
        m_DigitalInputList.Add( TS_LED_R_ON__DigitalInput__ + ( i ), TS_LED_R_ON[i+1] );
    }
    
    TS_LED_R_OFF = new InOutArray<DigitalInput>( 4, this );
    for ( uint i = 0; i < 4; i++ )
    {
        TS_LED_R_OFF[i+1] = new Crestron.Logos.SplusObjects.DigitalInput( TS_LED_R_OFF__DigitalInput__ + ( i ), TS_LED_R_OFF__DigitalInput__, this );
        m_DigitalInputList.Add( TS_LED_R_OFF__DigitalInput__ + ( i ), TS_LED_R_OFF[i+1] );
    }
    
    TS_LED_G_ON = new InOutArray<DigitalInput>( 4, this );
    for ( uint i = 0; i < 4; i++ )
    {
        TS_LED_G_ON[i+1] = new Crestron.Logos.SplusObjects.DigitalInput( TS_LED_G_ON__DigitalInput__ + ( i ), TS_LED_G_ON__DigitalInput__, this );
        m_DigitalInputList.Add( TS_LED_G_ON__DigitalInput__ + ( i ), TS_LED_G_ON[i+1] );
    }
    
    TS_LED_G_OFF = new InOutArray<DigitalInput>( 4, this );
    for ( uint i = 0; i < 4; i++ )
    {
        TS_LED_G_OFF[i+1] = new Crestron.Logos.SplusObjects.DigitalInput( TS_LED_G_OFF__DigitalInput__ + ( i ), TS_LED_G_OFF__DigitalInput__, this );
        m_DigitalInputList.Add( TS_LED_G_OFF__DigitalInput__ + ( i ), TS_LED_G_OFF[i+1] );
    }
    
    TS_LED_B_ON = new InOutArray<DigitalInput>( 4, this );
    for ( uint i = 0; i < 4; i++ )
    {
        TS_LED_B_ON[i+1] = new Crestron.Logos.SplusObjects.DigitalInput( TS_LED_B_ON__DigitalInput__ + ( i ), TS_LED_B_ON__DigitalInput__, this );
        m_DigitalInputList.Add( TS_LED_B_ON__DigitalInput__ + ( i ), TS_LED_B_ON[i+1] );
    }
    
    TS_LED_B_OFF = new InOutArray<DigitalInput>( 4, this );
    for ( uint i = 0; i < 4; i++ )
    {
        TS_LED_B_OFF[i+1] = new Crestron.Logos.SplusObjects.DigitalInput( TS_LED_B_OFF__DigitalInput__ + ( i ), TS_LED_B_OFF__DigitalInput__, this );
        m_DigitalInputList.Add( TS_LED_B_OFF__DigitalInput__ + ( i ), TS_LED_B_OFF[i+1] );
    }
    
    PHANTOM_ON = new InOutArray<DigitalInput>( 4, this );
    for ( uint i = 0; i < 4; i++ )
    {
        PHANTOM_ON[i+1] = new Crestron.Logos.SplusObjects.DigitalInput( PHANTOM_ON__DigitalInput__ + ( i ), PHANTOM_ON__DigitalInput__, this );
        m_DigitalInputList.Add( PHANTOM_ON__DigitalInput__ + ( i ), PHANTOM_ON[i+1] );
    }
    
    PHANTOM_OFF = new InOutArray<DigitalInput>( 4, this );
    for ( uint i = 0; i < 4; i++ )
    {
        PHANTOM_OFF[i+1] = new Crestron.Logos.SplusObjects.DigitalInput( PHANTOM_OFF__DigitalInput__ + ( i ), PHANTOM_OFF__DigitalInput__, this );
        m_DigitalInputList.Add( PHANTOM_OFF__DigitalInput__ + ( i ), PHANTOM_OFF[i+1] );
    }
    
    // Single digital outputs are registered the same way as inputs, in the digital output list.
    IS_INITIALIZED = new Crestron.Logos.SplusObjects.DigitalOutput( IS_INITIALIZED__DigitalOutput__, this );
    m_DigitalOutputList.Add( IS_INITIALIZED__DigitalOutput__, IS_INITIALIZED );
    
    ARM_C_MIC_FB = new Crestron.Logos.SplusObjects.DigitalOutput( ARM_C_MIC_FB__DigitalOutput__, this );
    m_DigitalOutputList.Add( ARM_C_MIC_FB__DigitalOutput__, ARM_C_MIC_FB );
    
    PRESET_SAVED = new Crestron.Logos.SplusObjects.DigitalOutput( PRESET_SAVED__DigitalOutput__, this );
    m_DigitalOutputList.Add( PRESET_SAVED__DigitalOutput__, PRESET_SAVED );
    
    INVALID_ADAPTER = new Crestron.Logos.SplusObjects.DigitalOutput( INVALID_ADAPTER__DigitalOutput__, this );
    m_DigitalOutputList.Add( INVALID_ADAPTER__DigitalOutput__, INVALID_ADAPTER );
    
    C303_LED_R_FB = new Crestron.Logos.SplusObjects.DigitalOutput( C303_LED_R_FB__DigitalOutput__, this );
    m_DigitalOutputList.Add( C303_LED_R_FB__DigitalOutput__, C303_LED_R_FB );
    
    C303_LED_G_FB = new Crestron.Logos.SplusObjects.DigitalOutput( C303_LED_G_FB__DigitalOutput__, this );
    m_DigitalOutputList.Add( C303_LED_G_FB__DigitalOutput__, C303_LED_G_FB );
    
    C303_LED_B_FB = new Crestron.Logos.SplusObjects.DigitalOutput( C303_LED_B_FB__DigitalOutput__, this );
    m_DigitalOutputList.Add( C303_LED_B_FB__DigitalOutput__, C303_LED_B_FB );
    
    // Output array elements get consecutive indexes from their base but, unlike input elements,
    // are not given the base index.
    CH32_LED_R_FB = new InOutArray<DigitalOutput>( 4, this );
    for ( uint i = 0; i < 4; i++ )
    {
        CH32_LED_R_FB[i+1] = new Crestron.Logos.SplusObjects.DigitalOutput( CH32_LED_R_FB__DigitalOutput__ + ( i ), this );
        m_DigitalOutputList.Add( CH32_LED_R_FB__DigitalOutput__ + ( i ), CH32_LED_R_FB[i+1] );
    }
    
    CH32_LED_G_FB = new InOutArray<DigitalOutput>( 4, this );
    for ( uint i = 0; i < 4; i++ )
    {
        CH32_LED_G_FB[i+1] = new Crestron.Logos.SplusObjects.DigitalOutput( CH32_LED_G_FB__DigitalOutput__ + ( i ), this );
        m_DigitalOutputList.Add( CH32_LED_G_FB__DigitalOutput__ + ( i ), CH32_LED_G_FB[i+1] );
    }
    
    TS_LED_R_FB = new InOutArray<DigitalOutput>( 4, this );
    for ( uint i = 0; i < 4; i++ )
    {
        TS_LED_R_FB[i+1] = new Crestron.Logos.SplusObjects.DigitalOutput( TS_LED_R_FB__DigitalOutput__ + ( i ), this );
        m_DigitalOutputList.Add( TS_LED_R_FB__DigitalOutput__ + ( i ), TS_LED_R_FB[i+1] );
    }
    
    TS_LED_G_FB = new InOutArray<DigitalOutput>( 4, this );
    for ( uint i = 0; i < 4; i++ )
    {
        TS_LED_G_FB[i+1] = new Crestron.Logos.SplusObjects.DigitalOutput( TS_LED_G_FB__DigitalOutput__ + ( i ), this );
        m_DigitalOutputList.Add( TS_LED_G_FB__DigitalOutput__ + ( i ), TS_LED_G_FB[i+1] );
    }
    
    TS_LED_B_FB = new InOutArray<DigitalOutput>( 4, this );
    for ( uint i = 0; i < 4; i++ )
    {
        TS_LED_B_FB[i+1] = new Crestron.Logos.SplusObjects.DigitalOutput( TS_LED_B_FB__DigitalOutput__ + ( i ), this );
        m_DigitalOutputList.Add( TS_LED_B_FB__DigitalOutput__ + ( i ), TS_LED_B_FB[i+1] );
    }
    
    PHANTOM_FB = new InOutArray<DigitalOutput>( 4, this );
    for ( uint i = 0; i < 4; i++ )
    {
        PHANTOM_FB[i+1] = new Crestron.Logos.SplusObjects.DigitalOutput( PHANTOM_FB__DigitalOutput__ + ( i ), this );
        m_DigitalOutputList.Add( PHANTOM_FB__DigitalOutput__ + ( i ), PHANTOM_FB[i+1] );
    }
    
    CH32_BUTTON_FB = new InOutArray<DigitalOutput>( 4, this );
    for ( uint i = 0; i < 4; i++ )
    {
        CH32_BUTTON_FB[i+1] = new Crestron.Logos.SplusObjects.DigitalOutput( CH32_BUTTON_FB__DigitalOutput__ + ( i ), this );
        m_DigitalOutputList.Add( CH32_BUTTON_FB__DigitalOutput__ + ( i ), CH32_BUTTON_FB[i+1] );
    }
    
    TS_BUTTON_IN1_FB = new InOutArray<DigitalOutput>( 4, this );
    for ( uint i = 0; i < 4; i++ )
    {
        TS_BUTTON_IN1_FB[i+1] = new Crestron.Logos.SplusObjects.DigitalOutput( TS_BUTTON_IN1_FB__DigitalOutput__ + ( i ), this );
        m_DigitalOutputList.Add( TS_BUTTON_IN1_FB__DigitalOutput__ + ( i ), TS_BUTTON_IN1_FB[i+1] );
    }
    
    TS_BUTTON_IN2_FB = new InOutArray<DigitalOutput>( 4, this );
    for ( uint i = 0; i < 4; i++ )
    {
        TS_BUTTON_IN2_FB[i+1] = new Crestron.Logos.SplusObjects.DigitalOutput( TS_BUTTON_IN2_FB__DigitalOutput__ + ( i ), this );
        m_DigitalOutputList.Add( TS_BUTTON_IN2_FB__DigitalOutput__ + ( i ), TS_BUTTON_IN2_FB[i+1] );
    }
    
    TS_BUTTON_IN3_FB = new InOutArray<DigitalOutput>( 4, this );
    for ( uint i = 0; i < 4; i++ )
    {
        TS_BUTTON_IN3_FB[i+1] = new Crestron.Logos.SplusObjects.DigitalOutput( TS_BUTTON_IN3_FB__DigitalOutput__ + ( i ), this );
        m_DigitalOutputList.Add( TS_BUTTON_IN3_FB__DigitalOutput__ + ( i ), TS_BUTTON_IN3_FB[i+1] );
    }
    
    // Analog inputs share an index space with the serial input, so numbering starts after
    // TO_DEVICE at 0.
    CH32_LED_R_ALL_BRIGHT_LEVEL = new Crestron.Logos.SplusObjects.AnalogInput( CH32_LED_R_ALL_BRIGHT_LEVEL__AnalogSerialInput__, this );
    m_AnalogInputList.Add( CH32_LED_R_ALL_BRIGHT_LEVEL__AnalogSerialInput__, CH32_LED_R_ALL_BRIGHT_LEVEL );
    
    CH32_LED_G_ALL_BRIGHT_LEVEL = new Crestron.Logos.SplusObjects.AnalogInput( CH32_LED_G_ALL_BRIGHT_LEVEL__AnalogSerialInput__, this );
    m_AnalogInputList.Add( CH32_LED_G_ALL_BRIGHT_LEVEL__AnalogSerialInput__, CH32_LED_G_ALL_BRIGHT_LEVEL );
    
    TS_LED_R_ALL_BRIGHT_LEVEL = new Crestron.Logos.SplusObjects.AnalogInput( TS_LED_R_ALL_BRIGHT_LEVEL__AnalogSerialInput__, this );
    m_AnalogInputList.Add( TS_LED_R_ALL_BRIGHT_LEVEL__AnalogSerialInput__, TS_LED_R_ALL_BRIGHT_LEVEL );
    
    TS_LED_G_ALL_BRIGHT_LEVEL = new Crestron.Logos.SplusObjects.AnalogInput( TS_LED_G_ALL_BRIGHT_LEVEL__AnalogSerialInput__, this );
    m_AnalogInputList.Add( TS_LED_G_ALL_BRIGHT_LEVEL__AnalogSerialInput__, TS_LED_G_ALL_BRIGHT_LEVEL );
    
    TS_LED_B_ALL_BRIGHT_LEVEL = new Crestron.Logos.SplusObjects.AnalogInput( TS_LED_B_ALL_BRIGHT_LEVEL__AnalogSerialInput__, this );
    m_AnalogInputList.Add( TS_LED_B_ALL_BRIGHT_LEVEL__AnalogSerialInput__, TS_LED_B_ALL_BRIGHT_LEVEL );
    
    C303_LED_R_BRIGHT_LEVEL = new Crestron.Logos.SplusObjects.AnalogInput( C303_LED_R_BRIGHT_LEVEL__AnalogSerialInput__, this );
    m_AnalogInputList.Add( C303_LED_R_BRIGHT_LEVEL__AnalogSerialInput__, C303_LED_R_BRIGHT_LEVEL );
    
    C303_LED_G_BRIGHT_LEVEL = new Crestron.Logos.SplusObjects.AnalogInput( C303_LED_G_BRIGHT_LEVEL__AnalogSerialInput__, this );
    m_AnalogInputList.Add( C303_LED_G_BRIGHT_LEVEL__AnalogSerialInput__, C303_LED_G_BRIGHT_LEVEL );
    
    C303_LED_B_BRIGHT_LEVEL = new Crestron.Logos.SplusObjects.AnalogInput( C303_LED_B_BRIGHT_LEVEL__AnalogSerialInput__, this );
    m_AnalogInputList.Add( C303_LED_B_BRIGHT_LEVEL__AnalogSerialInput__, C303_LED_B_BRIGHT_LEVEL );
    
    // Per-channel analog arrays take four consecutive indexes each, so red is 9 to 12 and green is
    // 13 to 16.
    CH32_LED_R_BRIGHT_LEVEL = new InOutArray<AnalogInput>( 4, this );
    for ( uint i = 0; i < 4; i++ )
    {
        CH32_LED_R_BRIGHT_LEVEL[i+1] = new Crestron.Logos.SplusObjects.AnalogInput( CH32_LED_R_BRIGHT_LEVEL__AnalogSerialInput__ + i, CH32_LED_R_BRIGHT_LEVEL__AnalogSerialInput__, this );
        m_AnalogInputList.Add( CH32_LED_R_BRIGHT_LEVEL__AnalogSerialInput__ + i, CH32_LED_R_BRIGHT_LEVEL[i+1] );
    }
    
    CH32_LED_G_BRIGHT_LEVEL = new InOutArray<AnalogInput>( 4, this );
    for ( uint i = 0; i < 4; i++ )
    {
        CH32_LED_G_BRIGHT_LEVEL[i+1] = new Crestron.Logos.SplusObjects.AnalogInput( CH32_LED_G_BRIGHT_LEVEL__AnalogSerialInput__ + i, CH32_LED_G_BRIGHT_LEVEL__AnalogSerialInput__, this );
        m_AnalogInputList.Add( CH32_LED_G_BRIGHT_LEVEL__AnalogSerialInput__ + i, CH32_LED_G_BRIGHT_LEVEL[i+1] );
    }
    
    TS_LED_R_BRIGHT_LEVEL = new InOutArray<AnalogInput>( 4, this );
    for ( uint i = 0; i < 4; i++ )
    {
        TS_LED_R_BRIGHT_LEVEL[i+1] = new Crestron.Logos.SplusObjects.AnalogInput( TS_LED_R_BRIGHT_LEVEL__AnalogSerialInput__ + i, TS_LED_R_BRIGHT_LEVEL__AnalogSerialInput__, this );
        m_AnalogInputList.Add( TS_LED_R_BRIGHT_LEVEL__AnalogSerialInput__ + i, TS_LED_R_BRIGHT_LEVEL[i+1] );
    }
    
    TS_LED_G_BRIGHT_LEVEL = new InOutArray<AnalogInput>( 4, this );
    for ( uint i = 0; i < 4; i++ )
    {
        TS_LED_G_BRIGHT_LEVEL[i+1] = new Crestron.Logos.SplusObjects.AnalogInput( TS_LED_G_BRIGHT_LEVEL__AnalogSerialInput__ + i, TS_LED_G_BRIGHT_LEVEL__AnalogSerialInput__, this );
        m_AnalogInputList.Add( TS_LED_G_BRIGHT_LEVEL__AnalogSerialInput__ + i, TS_LED_G_BRIGHT_LEVEL[i+1] );
    }
    
    TS_LED_B_BRIGHT_LEVEL = new InOutArray<AnalogInput>( 4, this );
    for ( uint i = 0; i < 4; i++ )
    {
        TS_LED_B_BRIGHT_LEVEL[i+1] = new Crestron.Logos.SplusObjects.AnalogInput( TS_LED_B_BRIGHT_LEVEL__AnalogSerialInput__ + i, TS_LED_B_BRIGHT_LEVEL__AnalogSerialInput__, this );
        m_AnalogInputList.Add( TS_LED_B_BRIGHT_LEVEL__AnalogSerialInput__ + i, TS_LED_B_BRIGHT_LEVEL[i+1] );
    }
    
    // Analog outputs share an index space with the string outputs and start at 2, after the two
    // address strings.
    C303_LED_R_BRIGHT_LEVEL_FB = new Crestron.Logos.SplusObjects.AnalogOutput( C303_LED_R_BRIGHT_LEVEL_FB__AnalogSerialOutput__, this );
    m_AnalogOutputList.Add( C303_LED_R_BRIGHT_LEVEL_FB__AnalogSerialOutput__, C303_LED_R_BRIGHT_LEVEL_FB );
    
    C303_LED_G_BRIGHT_LEVEL_FB = new Crestron.Logos.SplusObjects.AnalogOutput( C303_LED_G_BRIGHT_LEVEL_FB__AnalogSerialOutput__, this );
    m_AnalogOutputList.Add( C303_LED_G_BRIGHT_LEVEL_FB__AnalogSerialOutput__, C303_LED_G_BRIGHT_LEVEL_FB );
    
    C303_LED_B_BRIGHT_LEVEL_FB = new Crestron.Logos.SplusObjects.AnalogOutput( C303_LED_B_BRIGHT_LEVEL_FB__AnalogSerialOutput__, this );
    m_AnalogOutputList.Add( C303_LED_B_BRIGHT_LEVEL_FB__AnalogSerialOutput__, C303_LED_B_BRIGHT_LEVEL_FB );
    
    CH32_LED_R_BRIGHT_LEVEL_FB = new InOutArray<AnalogOutput>( 4, this );
    for ( uint i = 0; i < 4; i++ )
    {
        CH32_LED_R_BRIGHT_LEVEL_FB[i+1] = new Crestron.Logos.SplusObjects.AnalogOutput( CH32_LED_R_BRIGHT_LEVEL_FB__AnalogSerialOutput__ + i, this );
        m_AnalogOutputList.Add( CH32_LED_R_BRIGHT_LEVEL_FB__AnalogSerialOutput__ + i, CH32_LED_R_BRIGHT_LEVEL_FB[i+1] );
    }
    
    CH32_LED_G_BRIGHT_LEVEL_FB = new InOutArray<AnalogOutput>( 4, this );
    for ( uint i = 0; i < 4; i++ )
    {
        CH32_LED_G_BRIGHT_LEVEL_FB[i+1] = new Crestron.Logos.SplusObjects.AnalogOutput( CH32_LED_G_BRIGHT_LEVEL_FB__AnalogSerialOutput__ + i, this );
        m_AnalogOutputList.Add( CH32_LED_G_BRIGHT_LEVEL_FB__AnalogSerialOutput__ + i, CH32_LED_G_BRIGHT_LEVEL_FB[i+1] );
    }
    
    TS_LED_R_BRIGHT_LEVEL_FB = new InOutArray<AnalogOutput>( 4, this );
    for ( uint i = 0; i < 4; i++ )
    {
        TS_LED_R_BRIGHT_LEVEL_FB[i+1] = new Crestron.Logos.SplusObjects.AnalogOutput( TS_LED_R_BRIGHT_LEVEL_FB__AnalogSerialOutput__ + i, this );
        m_AnalogOutputList.Add( TS_LED_R_BRIGHT_LEVEL_FB__AnalogSerialOutput__ + i, TS_LED_R_BRIGHT_LEVEL_FB[i+1] );
    }
    
    TS_LED_G_BRIGHT_LEVEL_FB = new InOutArray<AnalogOutput>( 4, this );
    for ( uint i = 0; i < 4; i++ )
    {
        TS_LED_G_BRIGHT_LEVEL_FB[i+1] = new Crestron.Logos.SplusObjects.AnalogOutput( TS_LED_G_BRIGHT_LEVEL_FB__AnalogSerialOutput__ + i, this );
        m_AnalogOutputList.Add( TS_LED_G_BRIGHT_LEVEL_FB__AnalogSerialOutput__ + i, TS_LED_G_BRIGHT_LEVEL_FB[i+1] );
    }
    
    TS_LED_B_BRIGHT_LEVEL_FB = new InOutArray<AnalogOutput>( 4, this );
    for ( uint i = 0; i < 4; i++ )
    {
        TS_LED_B_BRIGHT_LEVEL_FB[i+1] = new Crestron.Logos.SplusObjects.AnalogOutput( TS_LED_B_BRIGHT_LEVEL_FB__AnalogSerialOutput__ + i, this );
        m_AnalogOutputList.Add( TS_LED_B_BRIGHT_LEVEL_FB__AnalogSerialOutput__ + i, TS_LED_B_BRIGHT_LEVEL_FB[i+1] );
    }
    
    // The serial input accepts strings of up to 10000 characters.
    TO_DEVICE___DOLLAR__ = new Crestron.Logos.SplusObjects.StringInput( TO_DEVICE___DOLLAR____AnalogSerialInput__, 10000, this );
    m_StringInputList.Add( TO_DEVICE___DOLLAR____AnalogSerialInput__, TO_DEVICE___DOLLAR__ );
    
    // Address strings occupy indexes 0 and 1 of the analog/serial output space.
    SWITCH_ADDRESS___DOLLAR__ = new Crestron.Logos.SplusObjects.StringOutput( SWITCH_ADDRESS___DOLLAR____AnalogSerialOutput__, this );
    m_StringOutputList.Add( SWITCH_ADDRESS___DOLLAR____AnalogSerialOutput__, SWITCH_ADDRESS___DOLLAR__ );
    
    IP_ADDRESS___DOLLAR__ = new Crestron.Logos.SplusObjects.StringOutput( IP_ADDRESS___DOLLAR____AnalogSerialOutput__, this );
    m_StringOutputList.Add( IP_ADDRESS___DOLLAR____AnalogSerialOutput__, IP_ADDRESS___DOLLAR__ );
    
    // Parameters are registered under their own indexes, read-only values set in the program.
    DEVICE_TYPE = new Crestron.Logos.SplusObjects.UShortParameter( DEVICE_TYPE__Parameter__, this );
    m_ParameterList.Add( DEVICE_TYPE__Parameter__, DEVICE_TYPE );
    
    IP_REMOTE_PORT = new Crestron.Logos.SplusObjects.UShortParameter( IP_REMOTE_PORT__Parameter__, this );
    m_ParameterList.Add( IP_REMOTE_PORT__Parameter__, IP_REMOTE_PORT );
    
    IP_ETHERNET_ADAPTER_TYPE = new Crestron.Logos.SplusObjects.UShortParameter( IP_ETHERNET_ADAPTER_TYPE__Parameter__, this );
    m_ParameterList.Add( IP_ETHERNET_ADAPTER_TYPE__Parameter__, IP_ETHERNET_ADAPTER_TYPE );
    
    IP_REMOTE_ADDRESS___DOLLAR__ = new Crestron.Logos.SplusObjects.StringParameter( IP_REMOTE_ADDRESS___DOLLAR____Parameter__, this );
    m_ParameterList.Add( IP_REMOTE_ADDRESS___DOLLAR____Parameter__, IP_REMOTE_ADDRESS___DOLLAR__ );
    
    
    // Wiring order does not matter; each input gets exactly one handler.
    INITIALIZE.OnDigitalPush.Add( new InputChangeHandlerWrapper( INITIALIZE_OnPush_0, true ) );
    PHANTOM_ALL_ON.OnDigitalPush.Add( new InputChangeHandlerWrapper( PHANTOM_ALL_ON_OnPush_1, true ) );
    PHANTOM_ALL_OFF.OnDigitalPush.Add( new InputChangeHandlerWrapper( PHANTOM_ALL_OFF_OnPush_2, true ) );
    // The same handler object type is added to each of the four elements, so one method serves the
    // whole array.
    for ( uint i = 0; i < 4; i++ )
        PHANTOM_ON[ i+1 ] .OnDigitalPush.Add( new InputChangeHandlerWrapper( PHANTOM_ON_OnPush_3, true ) );
    for ( uint i = 0; i < 4; i++ )
        PHANTOM_OFF[ i+1 ] .OnDigitalPush.Add( new InputChangeHandlerWrapper( PHANTOM_OFF_OnPush_4, true ) );
    ARM_C_MIC_UP.OnDigitalPush.Add( new InputChangeHandlerWrapper( ARM_C_MIC_UP_OnPush_5, true ) );
    ARM_C_MIC_DOWN.OnDigitalPush.Add( new InputChangeHandlerWrapper( ARM_C_MIC_DOWN_OnPush_6, true ) );
    CH32_LED_R_ALL_ON.OnDigitalPush.Add( new InputChangeHandlerWrapper( CH32_LED_R_ALL_ON_OnPush_7, true ) );
    CH32_LED_R_ALL_OFF.OnDigitalPush.Add( new InputChangeHandlerWrapper( CH32_LED_R_ALL_OFF_OnPush_8, true ) );
    CH32_LED_G_ALL_ON.OnDigitalPush.Add( new InputChangeHandlerWrapper( CH32_LED_G_ALL_ON_OnPush_9, true ) );
    CH32_LED_G_ALL_OFF.OnDigitalPush.Add( new InputChangeHandlerWrapper( CH32_LED_G_ALL_OFF_OnPush_10, true ) );
    for ( uint i = 0; i < 4; i++ )
        CH32_LED_R_ON[ i+1 ] .OnDigitalPush.Add( new InputChangeHandlerWrapper( CH32_LED_R_ON_OnPush_11, true ) );
    for ( uint i = 0; i < 4; i++ )
        CH32_LED_R_OFF[ i+1 ] .OnDigitalPush.Add( new InputChangeHandlerWrapper( CH32_LED_R_OFF_OnPush_12, true ) );
    for ( uint i = 0; i < 4; i++ )
        CH32_LED_G_ON[ i+1 ] .OnDigitalPush.Add( new InputChangeHandlerWrapper( CH32_LED_G_ON_OnPush_13, true ) );
    for ( uint i = 0; i < 4; i++ )
        CH32_LED_G_OFF[ i+1 ] .OnDigitalPush.Add( new InputChangeHandlerWrapper( CH32_LED_G_OFF_OnPush_14, true ) );
    // Level inputs use the analog change event, which fires on any new value, unlike the push
    // events above, which fire only on a rising edge.
    CH32_LED_R_ALL_BRIGHT_LEVEL.OnAnalogChange.Add( new InputChangeHandlerWrapper( CH32_LED_R_ALL_BRIGHT_LEVEL_OnChange_15, true ) );
    for ( uint i = 0; i < 4; i++ )
        CH32_LED_R_BRIGHT_LEVEL[ i+1 ] .OnAnalogChange.Add( new InputChangeHandlerWrapper( CH32_LED_R_BRIGHT_LEVEL_OnChange_16, true ) );
    CH32_LED_G_ALL_BRIGHT_LEVEL.OnAnalogChange.Add( new InputChangeHandlerWrapper( CH32_LED_G_ALL_BRIGHT_LEVEL_OnChange_17, true ) );
    for ( uint i = 0; i < 4; i++ )
        CH32_LED_G_BRIGHT_LEVEL[ i+1 ] .OnAnalogChange.Add( new InputChangeHandlerWrapper( CH32_LED_G_BRIGHT_LEVEL_OnChange_18, true ) );
    TS_LED_R_ALL_ON.OnDigitalPush.Add( new InputChangeHandlerWrapper( TS_LED_R_ALL_ON_OnPush_19, true ) );
    TS_LED_R_ALL_OFF.OnDigitalPush.Add( new InputChangeHandlerWrapper( TS_LED_R_ALL_OFF_OnPush_20, true ) );
    TS_LED_G_ALL_ON.OnDigitalPush.Add( new InputChangeHandlerWrapper( TS_LED_G_ALL_ON_OnPush_21, true ) );
    TS_LED_G_ALL_OFF.OnDigitalPush.Add( new InputChangeHandlerWrapper( TS_LED_G_ALL_OFF_OnPush_22, true ) );
    TS_LED_B_ALL_ON.OnDigitalPush.Add( new InputChangeHandlerWrapper( TS_LED_B_ALL_ON_OnPush_23, true ) );
    TS_LED_B_ALL_OFF.OnDigitalPush.Add( new InputChangeHandlerWrapper( TS_LED_B_ALL_OFF_OnPush_24, true ) );
    for ( uint i = 0; i < 4; i++ )
        TS_LED_R_ON[ i+1 ] .OnDigitalPush.Add( new InputChangeHandlerWrapper( TS_LED_R_ON_OnPush_25, true ) );
    for ( uint i = 0; i < 4; i++ )
        TS_LED_R_OFF[ i+1 ] .OnDigitalPush.Add( new InputChangeHandlerWrapper( TS_LED_R_OFF_OnPush_26, true ) );
    for ( uint i = 0; i < 4; i++ )
        TS_LED_G_ON[ i+1 ] .OnDigitalPush.Add( new InputChangeHandlerWrapper( TS_LED_G_ON_OnPush_27, true ) );
    for ( uint i = 0; i < 4; i++ )
        TS_LED_G_OFF[ i+1 ] .OnDigitalPush.Add( new InputChangeHandlerWrapper( TS_LED_G_OFF_OnPush_28, true ) );
    for ( uint i = 0; i < 4; i++ )
        TS_LED_B_ON[ i+1 ] .OnDigitalPush.Add( new InputChangeHandlerWrapper( TS_LED_B_ON_OnPush_29, true ) );
    for ( uint i = 0; i < 4; i++ )
        TS_LED_B_OFF[ i+1 ] .OnDigitalPush.Add( new InputChangeHandlerWrapper( TS_LED_B_OFF_OnPush_30, true ) );
    TS_LED_R_ALL_BRIGHT_LEVEL.OnAnalogChange.Add( new InputChangeHandlerWrapper( TS_LED_R_ALL_BRIGHT_LEVEL_OnChange_31, true ) );
    for ( uint i = 0; i < 4; i++ )
        TS_LED_R_BRIGHT_LEVEL[ i+1 ] .OnAnalogChange.Add( new InputChangeHandlerWrapper( TS_LED_R_BRIGHT_LEVEL_OnChange_32, true ) );
    TS_LED_G_ALL_BRIGHT_LEVEL.OnAnalogChange.Add( new InputChangeHandlerWrapper( TS_LED_G_ALL_BRIGHT_LEVEL_OnChange_33, true ) );
    for ( uint i = 0; i < 4; i++ )
        TS_LED_G_BRIGHT_LEVEL[ i+1 ] .OnAnalogChange.Add( new InputChangeHandlerWrapper( TS_LED_G_BRIGHT_LEVEL_OnChange_34, true ) );
    TS_LED_B_ALL_BRIGHT_LEVEL.OnAnalogChange.Add( new InputChangeHandlerWrapper( TS_LED_B_ALL_BRIGHT_LEVEL_OnChange_35, true ) );
    for ( uint i = 0; i < 4; i++ )
        TS_LED_B_BRIGHT_LEVEL[ i+1 ] .OnAnalogChange.Add( new InputChangeHandlerWrapper( TS_LED_B_BRIGHT_LEVEL_OnChange_36, true ) );
    C303_LED_R_ON.OnDigitalPush.Add( new InputChangeHandlerWrapper( C303_LED_R_ON_OnPush_37, true ) );
    C303_LED_R_OFF.OnDigitalPush.Add( new InputChangeHandlerWrapper( C303_LED_R_OFF_OnPush_38, true ) );
    C303_LED_G_ON.OnDigitalPush.Add( new InputChangeHandlerWrapper( C303_LED_G_ON_OnPush_39, true ) );
    C303_LED_G_OFF.OnDigitalPush.Add( new InputChangeHandlerWrapper( C303_LED_G_OFF_OnPush_40, true ) );
    C303_LED_B_ON.OnDigitalPush.Add( new InputChangeHandlerWrapper( C303_LED_B_ON_OnPush_41, true ) );
    C303_LED_B_OFF.OnDigitalPush.Add( new InputChangeHandlerWrapper( C303_LED_B_OFF_OnPush_42, true ) );
    C303_LED_R_BRIGHT_LEVEL.OnAnalogChange.Add( new InputChangeHandlerWrapper( C303_LED_R_BRIGHT_LEVEL_OnChange_43, true ) );
    C303_LED_G_BRIGHT_LEVEL.OnAnalogChange.Add( new InputChangeHandlerWrapper( C303_LED_G_BRIGHT_LEVEL_OnChange_44, true ) );
    C303_LED_B_BRIGHT_LEVEL.OnAnalogChange.Add( new InputChangeHandlerWrapper( C303_LED_B_BRIGHT_LEVEL_OnChange_45, true ) );
    PRESET_SAVE.OnDigitalPush.Add( new InputChangeHandlerWrapper( PRESET_SAVE_OnPush_46, true ) );
    PRESET_LOAD.OnDigitalPush.Add( new InputChangeHandlerWrapper( PRESET_LOAD_OnPush_47, true ) );
    // The serial input uses the serial change event, so any new text triggers a queue call.
    TO_DEVICE___DOLLAR__.OnSerialChange.Add( new InputChangeHandlerWrapper( TO_DEVICE___DOLLAR___OnChange_48, true ) );
    // The structure has no fields, so the attribute list it fills holds no persistent values.
    _SplusNVRAM.PopulateCustomAttributeList( true );
    
    // Exposes the structure to the base class as this module's nonvolatile storage.
    NVRAM = _SplusNVRAM;
    
}

/// <summary>
/// Runs the SIMPL# side setup, which creates the device object before FunctionMain attaches the
/// callbacks.
/// </summary>
public override void LogosSimplSharpInitialize()
{
     // One device object per module instance, with no arguments; address and type reach it only
     // through Reinit.
     MYDEVICE  = new ElteLor.ElteLor();
}

/// <summary>
/// Passes the instance name, reference ID and string encoding to the base class; all setup happens
/// in the initialize methods.
/// </summary>
public UserModuleClass_ELTELOR_V2_0 ( string InstanceName, string ReferenceID, Crestron.Logos.SplusObjects.CrestronStringEncoding nEncodingType ) : base( InstanceName, ReferenceID, nEncodingType ) {}


/// <summary>
/// Digital input indexes; single inputs use 0 to 22 and the arrays follow in blocks of four.
/// </summary>
const uint INITIALIZE__DigitalInput__ = 0;
const uint CH32_LED_R_ALL_ON__DigitalInput__ = 1;
const uint CH32_LED_R_ALL_OFF__DigitalInput__ = 2;
const uint CH32_LED_G_ALL_ON__DigitalInput__ = 3;
const uint CH32_LED_G_ALL_OFF__DigitalInput__ = 4;
const uint TS_LED_R_ALL_ON__DigitalInput__ = 5;
const uint TS_LED_R_ALL_OFF__DigitalInput__ = 6;
const uint TS_LED_G_ALL_ON__DigitalInput__ = 7;
const uint TS_LED_G_ALL_OFF__DigitalInput__ = 8;
const uint TS_LED_B_ALL_ON__DigitalInput__ = 9;
const uint TS_LED_B_ALL_OFF__DigitalInput__ = 10;
const uint PHANTOM_ALL_ON__DigitalInput__ = 11;
const uint PHANTOM_ALL_OFF__DigitalInput__ = 12;
const uint ARM_C_MIC_UP__DigitalInput__ = 13;
const uint ARM_C_MIC_DOWN__DigitalInput__ = 14;
const uint PRESET_SAVE__DigitalInput__ = 15;
const uint PRESET_LOAD__DigitalInput__ = 16;
const uint C303_LED_R_ON__DigitalInput__ = 17;
const uint C303_LED_R_OFF__DigitalInput__ = 18;
const uint C303_LED_G_ON__DigitalInput__ = 19;
const uint C303_LED_G_OFF__DigitalInput__ = 20;
const uint C303_LED_B_ON__DigitalInput__ = 21;
const uint C303_LED_B_OFF__DigitalInput__ = 22;
/// <summary>
/// Array blocks are four apart, so each base is the previous one plus 4: 23, 27, 31 and so on up to
/// PHANTOM_OFF at 67, covering 67 to 70.
/// </summary>
const uint CH32_LED_R_ON__DigitalInput__ = 23;
const uint CH32_LED_R_OFF__DigitalInput__ = 27;
const uint CH32_LED_G_ON__DigitalInput__ = 31;
const uint CH32_LED_G_OFF__DigitalInput__ = 35;
const uint TS_LED_R_ON__DigitalInput__ = 39;
const uint TS_LED_R_OFF__DigitalInput__ = 43;
const uint TS_LED_G_ON__DigitalInput__ = 47;
const uint TS_LED_G_OFF__DigitalInput__ = 51;
const uint TS_LED_B_ON__DigitalInput__ = 55;
const uint TS_LED_B_OFF__DigitalInput__ = 59;
const uint PHANTOM_ON__DigitalInput__ = 63;
const uint PHANTOM_OFF__DigitalInput__ = 67;
/// <summary>
/// The serial input and the analog inputs share one numbering, so index 0 belongs to TO_DEVICE and
/// analog levels start at 1.
/// </summary>
const uint TO_DEVICE___DOLLAR____AnalogSerialInput__ = 0;
const uint CH32_LED_R_ALL_BRIGHT_LEVEL__AnalogSerialInput__ = 1;
const uint CH32_LED_G_ALL_BRIGHT_LEVEL__AnalogSerialInput__ = 2;
const uint TS_LED_R_ALL_BRIGHT_LEVEL__AnalogSerialInput__ = 3;
const uint TS_LED_G_ALL_BRIGHT_LEVEL__AnalogSerialInput__ = 4;
const uint TS_LED_B_ALL_BRIGHT_LEVEL__AnalogSerialInput__ = 5;
const uint C303_LED_R_BRIGHT_LEVEL__AnalogSerialInput__ = 6;
const uint C303_LED_G_BRIGHT_LEVEL__AnalogSerialInput__ = 7;
const uint C303_LED_B_BRIGHT_LEVEL__AnalogSerialInput__ = 8;
/// <summary>
/// Per-channel analog input arrays start at 9 and are spaced by four, ending with blue at 25 to 28.
/// </summary>
const uint CH32_LED_R_BRIGHT_LEVEL__AnalogSerialInput__ = 9;
const uint CH32_LED_G_BRIGHT_LEVEL__AnalogSerialInput__ = 13;
const uint TS_LED_R_BRIGHT_LEVEL__AnalogSerialInput__ = 17;
const uint TS_LED_G_BRIGHT_LEVEL__AnalogSerialInput__ = 21;
const uint TS_LED_B_BRIGHT_LEVEL__AnalogSerialInput__ = 25;
/// <summary>
/// Digital output indexes; single outputs use 0 to 6, arrays start at 7 in blocks of four.
/// </summary>
const uint IS_INITIALIZED__DigitalOutput__ = 0;
const uint ARM_C_MIC_FB__DigitalOutput__ = 1;
const uint PRESET_SAVED__DigitalOutput__ = 2;
const uint INVALID_ADAPTER__DigitalOutput__ = 3;
const uint C303_LED_R_FB__DigitalOutput__ = 4;
const uint C303_LED_G_FB__DigitalOutput__ = 5;
const uint C303_LED_B_FB__DigitalOutput__ = 6;
/// <summary>
/// With blocks of four, TS_BUTTON_IN3_FB at 43 takes 43 to 46, the highest digital output.
/// </summary>
const uint CH32_LED_R_FB__DigitalOutput__ = 7;
const uint CH32_LED_G_FB__DigitalOutput__ = 11;
const uint TS_LED_R_FB__DigitalOutput__ = 15;
const uint TS_LED_G_FB__DigitalOutput__ = 19;
const uint TS_LED_B_FB__DigitalOutput__ = 23;
const uint PHANTOM_FB__DigitalOutput__ = 27;
const uint CH32_BUTTON_FB__DigitalOutput__ = 31;
const uint TS_BUTTON_IN1_FB__DigitalOutput__ = 35;
const uint TS_BUTTON_IN2_FB__DigitalOutput__ = 39;
const uint TS_BUTTON_IN3_FB__DigitalOutput__ = 43;
/// <summary>
/// String and analog outputs share this numbering: strings at 0 and 1, single levels at 2 to 4,
/// arrays from 5 in blocks of four.
/// </summary>
const uint SWITCH_ADDRESS___DOLLAR____AnalogSerialOutput__ = 0;
const uint IP_ADDRESS___DOLLAR____AnalogSerialOutput__ = 1;
const uint C303_LED_R_BRIGHT_LEVEL_FB__AnalogSerialOutput__ = 2;
const uint C303_LED_G_BRIGHT_LEVEL_FB__AnalogSerialOutput__ = 3;
const uint C303_LED_B_BRIGHT_LEVEL_FB__AnalogSerialOutput__ = 4;
const uint CH32_LED_R_BRIGHT_LEVEL_FB__AnalogSerialOutput__ = 5;
const uint CH32_LED_G_BRIGHT_LEVEL_FB__AnalogSerialOutput__ = 9;
const uint TS_LED_R_BRIGHT_LEVEL_FB__AnalogSerialOutput__ = 13;
const uint TS_LED_G_BRIGHT_LEVEL_FB__AnalogSerialOutput__ = 17;
const uint TS_LED_B_BRIGHT_LEVEL_FB__AnalogSerialOutput__ = 21;
/// <summary>
/// Parameter indexes for device type, remote address, port and adapter type.
/// </summary>
const uint DEVICE_TYPE__Parameter__ = 10;
const uint IP_REMOTE_ADDRESS___DOLLAR____Parameter__ = 11;
const uint IP_REMOTE_PORT__Parameter__ = 12;
const uint IP_ETHERNET_ADAPTER_TYPE__Parameter__ = 13;

/// <summary>
/// Null test that returns 1 or 0 instead of bool, matching the integer style of the helpers below.
/// </summary>
public int IsNull( object obj ){ return (obj == null) ? 1 : 0; }
/// <summary>
/// Nonvolatile storage structure for the module; it declares no members, so nothing is kept across
/// restarts.
/// </summary>
[SplusStructAttribute(-1, true, false)]
public class SplusNVRAM : SplusStructureBase
{

    public SplusNVRAM( SplusObject __caller__ ) : base( __caller__ ) {}
    
    
}

/// <summary>
/// Set in LogosSplusInitialize and then shared with the base class through NVRAM.
/// </summary>
SplusNVRAM _SplusNVRAM = null;

/// <summary>
/// Event wrapper whose methods return 1 or 0 instead of bool, for integer-style callers.
/// </summary>
public class __CEvent__ : CEvent
{
    public __CEvent__() : base() {}
    public void Close() { base.Close(); }
    /// <summary>
    /// Reset and Set report success as 1 and failure as 0.
    /// </summary>
    public int Reset() { return base.Reset() ? 1 : 0; }
    public int Set() { return base.Set() ? 1 : 0; }
    /// <summary>
    /// Returns 1 if the event was signalled within the timeout in milliseconds, 0 if the wait ran
    /// out.
    /// </summary>
    public int Wait( int timeOutInMs ) { return base.Wait( timeOutInMs ) ? 1 : 0; }
}
/// <summary>
/// Mutex wrapper with the same bool-to-integer conversion as the event wrapper.
/// </summary>
public class __CMutex__ : CMutex
{
    public __CMutex__() : base() {}
    public void Close() { base.Close(); }
    public void ReleaseMutex() { base.ReleaseMutex(); }
    /// <summary>
    /// Returns 1 when the mutex was obtained and 0 otherwise.
    /// </summary>
    public int WaitForMutex() { return base.WaitForMutex() ? 1 : 0; }
}
 }
}
