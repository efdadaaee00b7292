/*
 * Drives one device over UDP by turning each public request into a text command that depends on
 * the configured device type. Commands go through a queue that sends one at a time, locks until a
 * reply arrives or the response timer fires, and then sends the next. Incoming bytes build up in a
 * buffer that is split at the reply delimiter. Each reply is parsed into the shared ElteLorState,
 * and GoodResponse unlocks the queue, drives initialisation and pushes feedback. A heartbeat
 * timer, a one-shot wait timer and a failed-reply counter keep probing the device and call Reinit
 * again after repeated silence. Reinit must run before commands can reach the device, because it
 * creates the socket and the state object.
 */
using System;
using Crestron.SimplSharp;
using Crestron.SimplSharp.CrestronSockets;
using CCI_Library;

namespace ElteLor 
{
    /// <summary>
    /// The driver keeps one UDP conversation with one device, sends one queued command at a time,
    /// and turns ACK replies into cached state. It reconnects after three consecutive missed
    /// replies.
    /// </summary>
    public class ElteLor 
    {
        /// <summary>
        /// Channels are numbered 1–4 in every range check and every "all" loop. Channel 0 is never
        /// looped over; it is sent or parsed as "every channel at once".
        /// </summary>
        public const ushort MAX_CHANNELS = 4;
        public const ushort MAX_IP_ADDRESS = 15;
        /// <summary>
        /// Used both as the queue capacity and as the buffer size given to the UDP server in
        /// Reinit.
        /// </summary>
        public const ushort MAX_QUEUE = 10000;
        public const ushort MAX_BUFFER = 10000;
        /// <summary>
        /// Three consecutive failed replies make FailedResponse call Reinit. SetFailedResponseCount
        /// will not store this value itself.
        /// </summary>
        public const ushort MAX_FAILED_RSP = 3;
        /// <summary>
        /// Heartbeat period in milliseconds. It fits in a ushort, which is what the timeout fields
        /// and their setters truncate to.
        /// </summary>
        public const ushort MAX_HEARTBEAT_TIME = 30000;
        /// <summary>
        /// Time in milliseconds that each sent command waits for a reply before FailedResponse
        /// runs.
        /// </summary>
        public const ushort MAX_RESPONSE_TIME = 2000;
        /// <summary>
        /// STATE_OFF and STATE_ON are the digits written into commands. They are also the case
        /// labels for the single-digit state fields read back from replies; any other digit matches
        /// no case and changes nothing.
        /// </summary>
        public const ushort STATE_OFF = 0;
        public const ushort STATE_ON = 1;
        /// <summary>
        /// Values sent by SetMode. MODE_MKI goes with DeviceTypes.CDT100mki and MODE_MKII with
        /// DeviceTypes.CDT100mkii.
        /// </summary>
        public const ushort MODE_MKI = 1;
        public const ushort MODE_MKII = 2;

        /// <summary>
        /// The cast in Reinit maps the caller's number onto this order: 0 MKI, 1 MKII, 2 C303D, 3
        /// Unknown.
        /// </summary>
        public enum DeviceTypes { CDT100mki, CDT100mkii, C303D, Unknown }
        /// <summary>
        /// Chooses which command family each setter queues and which reply format the input-status
        /// parser expects. It stays Unknown until Reinit casts the caller's number into it.
        /// </summary>
        private DeviceTypes deviceType;

        /// <summary>
        /// EnQueue appends this to every command, so the strings built by the setters never include
        /// it.
        /// </summary>
        public const string DEV_CMD_DELIM = "\r";
        /// <summary>
        /// The reply parsers skip fixed numbers of characters computed from this separator's
        /// Length. They therefore expect exactly one separator between the command word, the
        /// channel and the value.
        /// </summary>
        public const string DEV_CMD_SEPERATOR = " ";

        /// <summary>
        /// "PP" is both the phantom-power command and the per-channel marker ("PP1", "PP2" …)
        /// searched for in the QUERY reply.
        /// </summary>
        public const string DEV_CMD_SET_PHANTOM = "PP";
        /// <summary>
        /// Queued after a preset load. Its reply is recognised because it contains both "PP" and
        /// "QUERY".
        /// </summary>
        public const string DEV_CMD_QUERY = "QUERY";
        /// <summary>
        /// SCH32 is a prefix of SCH32B and GCH32 is a prefix of GCH32B. Both pairs must keep being
        /// tested longest-first in ParseResponse.
        /// </summary>
        public const string DEV_CMD_SET_CH32 = "SCH32";
        public const string DEV_CMD_GET_CH32 = "GCH32";
        public const string DEV_CMD_SET_CH32_B = "SCH32B";
        public const string DEV_CMD_GET_CH32_B = "GCH32B";
        public const string DEV_CMD_SET_ARM_C = "SARMC";
        public const string DEV_CMD_GET_ARM_C = "GARMC";
        /// <summary>
        /// Also the heartbeat. DeQueue marks any outgoing command whose text contains this word as
        /// a heartbeat.
        /// </summary>
        public const string DEV_CMD_VERSION = "VERSION";
        /// <summary>
        /// Sent by StartAsync as "SASIP &lt;local address&gt;:&lt;local port&gt;" once
        /// initialisation is complete.
        /// </summary>
        public const string DEV_CMD_ASYNC = "SASIP";

        /// <summary>
        /// Prefix of the unsolicited button-status reply. The trailing " B" is part of the match,
        /// and the input parser cuts the reply at this prefix's length.
        /// </summary>
        public const string DEV_CMD_INPUT_STATUS = "BSTATUS B";

        /// <summary>
        /// R=, G= and B= serve both as command fields ("R=1", "G=50") and as markers the parsers
        /// search for in replies.
        /// </summary>
        public const string DEV_CMD_LED_RED = "R=";
        public const string DEV_CMD_LED_GREEN = "G=";
        public const string DEV_CMD_LED_BLUE = "B=";
        /// <summary>
        /// SC= marks the MKI input field and SC1=–SC3= mark the three touch-sense inputs in GET
        /// replies. The channel parsers look up their offsets.
        /// </summary>
        public const string DEV_CMD_INPUT_CH32 = "SC=";
        public const string DEV_CMD_INPUT_TS_1 = "SC1=";
        public const string DEV_CMD_INPUT_TS_2 = "SC2=";
        public const string DEV_CMD_INPUT_TS_3 = "SC3=";
        public const string DEV_CMD_ID = "ID=";

        /// <summary>
        /// Reply to GAS is "ACK GAS " followed by an address, which ParseResponse stores in the
        /// state unchanged.
        /// </summary>
        public const string DEV_CMD_ADDRESS = "GAS";
        /// <summary>
        /// SAVE and LOAD are sent with a fixed argument 0, and only for the two CDT100 types.
        /// </summary>
        public const string DEV_CMD_PRESET_SAVE = "SAVE";
        public const string DEV_CMD_PRESET_LOAD = "LOAD";

        /// <summary>
        /// Only SMKMD is ever queued in this class, by SetMode.
        /// </summary>
        public const string DEV_CMD_SET_MODE = "SMKMD";
        public const string DEV_CMD_GET_MODE = "GMKMD";
        /// <summary>
        /// STS is a prefix of STSB and GTS is a prefix of GTSB, so the TSB forms are tested first
        /// in ParseResponse.
        /// </summary>
        public const string DEV_CMD_SET_TS = "STS";
        public const string DEV_CMD_GET_TS = "GTS";
        /// <summary>
        /// SRGB carries all three colour levels in one command. That is why the MKII brightness
        /// setters read the other two colours from the cached state.
        /// </summary>
        public const string DEV_CMD_SET_RGB = "SRGB";
        public const string DEV_CMD_GET_RGB = "GRGB";
        public const string DEV_CMD_SET_TSB = "STSB";
        public const string DEV_CMD_GET_TSB = "GTSB";

        /// <summary>
        /// "ACK" is a substring of "NACK". ParseResponse therefore first requires that "NACK" is
        /// absent before it treats a reply containing "ACK" as an acknowledgement.
        /// </summary>
        public const string DEV_RSP_ACK = "ACK";
        public const string DEV_RSP_NACK = "NACK";
        /// <summary>
        /// Replies end with carriage return followed by a zero byte. Commands end with carriage
        /// return alone.
        /// </summary>
        private static byte[] DEV_RSP_DELIM = { 0x0D, 0x00 };

        /// <summary>
        /// MKI brightness levels as callers and the cached state see them. Parsed values whose
        /// level falls outside 1–10 are discarded.
        /// </summary>
        public const ushort MIN_BRIGHTNESS_MKI = 1;
        public const ushort MAX_BRIGHTNESS_MKI = 10;
        /// <summary>
        /// The MKI brightness levels 1–10 are sent and received as 10–100.
        /// </summary>
        public const ushort MULTIPLIER_MKI = 10;
        /// <summary>
        /// MKII brightness is raw 0–255 in both directions. RGB replies whose three values are not
        /// all in this range are discarded as a whole.
        /// </summary>
        public const ushort MIN_BRIGHTNESS_MKII = 0;
        public const ushort MAX_BRIGHTNESS_MKII = 255;

        /// <summary>
        /// The UDP socket to the device. It is null until Reinit creates it, and it is disabled and
        /// replaced on every later Reinit.
        /// </summary>
        UDPServer myCDT100 = null;
        /// <summary>
        /// This controller's IP on the chosen adapter. Reinit fills it in; it must be non-empty for
        /// the socket to be created and is sent to the device by StartAsync.
        /// </summary>
        string localAddress = null;
        /// <summary>
        /// Taken once in the constructor. ResetData does not touch it, so every Reinit reuses the
        /// same local port.
        /// </summary>
        int localPort = 0;
        string remoteAddress = string.Empty;
        ushort remotePort = 0;
        /// <summary>
        /// adapterType keeps the caller's raw number so FailedResponse can hand it back to Reinit.
        /// myAdapterType is the same number cast to EthernetAdapterType for the platform calls.
        /// </summary>
        int adapterType = 0;
        EthernetAdapterType myAdapterType = 0;

        /// <summary>
        /// Holds command strings that already carry the carriage-return terminator, in the order
        /// they were queued.
        /// </summary>
        CrestronQueue myQueue = null;
        /// <summary>
        /// True from just before a command is sent until its reply or timeout. While it is set,
        /// DeQueue sends nothing.
        /// </summary>
        bool queueIsLocked = false;

        /// <summary>
        /// Accumulates received bytes across datagrams. Only complete, delimited replies are
        /// removed from it.
        /// </summary>
        ByteBuffer myBuffer = null;

        CTimer heartbeatTimer = null;
        ushort heartbeatTimeout = MAX_HEARTBEAT_TIME;
        /// <summary>
        /// Tells GoodResponse whether the reply it is handling answers a heartbeat, which changes
        /// both feedback and initialisation handling.
        /// </summary>
        bool lastOutWasHeartbeat = false;

        CTimer responseTimer = null;
        ushort responseTimeout = MAX_RESPONSE_TIME;
        /// <summary>
        /// Counts consecutive commands that got no reply. It is cleared by any good reply and
        /// capped at MAX_FAILED_RSP.
        /// </summary>
        ushort failedResponseCount = 0;

        /// <summary>
        /// One-shot timer that sends a single delayed heartbeat. Reinit starts it 3 s after opening
        /// the socket, and FailedResponse starts it when the queue is empty.
        /// </summary>
        CTimer waitTimer = null;

        /// <summary>
        /// SendTrace receives every diagnostic string, including each exception message caught in
        /// this class. UpdateFB receives state copies, PresetSaved fires on a save acknowledgement,
        /// and InvalidAdapter receives 0 or 1 from Reinit.
        /// </summary>
        public StringCallback SendTrace { get; set; }
        public StateFBCallback UpdateFB { get; set; }
        public PresetSavedCallback PresetSaved { get; set; }
        public InvalidAdapterCallback InvalidAdapter { get; set; }
        /// <summary>
        /// Created anew by each Reinit, so cached LED, phantom and input state does not survive a
        /// reconnect.
        /// </summary>
        public ElteLorState myState { get; set; }

        /// <summary>
        /// Set while ReceiveData drains the buffer, so a nested call only appends its bytes and
        /// leaves parsing to the running loop.
        /// </summary>
        private bool isParsing = false;

        /// <summary>
        /// The constructor sets defaults and the queue and buffer. It creates no socket and no
        /// state object; Reinit must be called before commands reach the device.
        /// </summary>
        public ElteLor() 
        {
            try
            {
                deviceType = DeviceTypes.Unknown;

                adapterType = 0;
                // The local port is fixed here for the object's lifetime; Reinit and ResetData
                // never reassign it.
                localPort = PortUtil.GetNextLocalPort();
                remoteAddress = string.Empty;
                remotePort = 0;
                myAdapterType = 0;

                myQueue = new CrestronQueue(MAX_QUEUE);
                queueIsLocked = false;

                myBuffer = new ByteBuffer();

                heartbeatTimeout = MAX_HEARTBEAT_TIME;
                lastOutWasHeartbeat = false;

                responseTimeout = MAX_RESPONSE_TIME;
                failedResponseCount = 0;
            }
            catch(Exception e)
            {
                // A failure here is only traced; the object keeps whatever fields were set before
                // the exception.
                SendTrace(string.Format("ElteLor.Constructor.Exception[{0}]", e.Message));
            }
        }

        /// <summary>
        /// ResetData runs first. It clears the remote address and port and disables the old UDP
        /// server, and only afterwards are the new values applied.
        /// </summary>
        public void Reinit(ushort deviceType, string remoteAddress, ushort remotePort, ushort adapterType) 
        {
            // Clears the old connection first. The arguments are then applied as the new remote
            // address, port and adapter.
            ResetData();

            SetRemoteAddress(remoteAddress);
            SetRemotePort(remotePort);
            SetAdapterType(adapterType);

            try
            {
                this.deviceType = (DeviceTypes)deviceType;

                myAdapterType = (EthernetAdapterType)adapterType;

                // The adapter type from the caller is converted to an adapter ID to look up this
                // controller's own IP address on that adapter. That local address is later sent to
                // the device in StartAsync.
                short reg = CrestronEthernetHelper.GetAdapterdIdForSpecifiedAdapterType(myAdapterType);
                localAddress = null;
                // If the adapter cannot be resolved, the call here or the later Length check
                // throws. Control then reaches the catch, which reports InvalidAdapter(1).
                localAddress = CrestronEthernetHelper.GetEthernetParameter(CrestronEthernetHelper.ETHERNET_PARAMETER_TO_GET.IpAddress, reg);

                // InvalidAdapter is told 0 when the adapter lookup succeeded, and 1 from the catch
                // block when any step here throws.
                InvalidAdapter(0);

                // The state object receives this driver, the device type and the remote address.
                // GoodResponse and the parsers later read and write it.
                myState = new ElteLorState(this, this.deviceType, this.remoteAddress);

                // The UDP server is only created when both ports are 1–65535 and both addresses
                // are non-empty. Otherwise the object stays without a socket, and sends will fail
                // inside SendMessage's catch.
                if ((localPort > 0 && localPort <= 65535) &&
                    (this.remotePort > 0 && this.remotePort <= 65535) &&
                    (localAddress.Length > 0) && (this.remoteAddress.Length > 0))
                {

                    // MAX_QUEUE is reused here as the server's buffer size argument.
                    myCDT100 = new UDPServer(this.remoteAddress, localPort, MAX_QUEUE, myAdapterType, this.remotePort);
                    // The server is enabled before the first receive is armed, so the callback can
                    // be set on a live socket.
                    myCDT100.EnableUDPServer();
                    myCDT100.ReceiveDataAsync(new UDPServerReceiveCallback(ReceiveData));
                    // The first heartbeat goes out 3 s after the socket opens. Its reply is what
                    // starts the initialisation sequence.
                    RestartWaitTimer(3000/*msec*/);
                }  
            }
            catch(Exception e)
            {
                // After a failure the object may have a new state object but no socket, depending
                // on which step threw.
                SendTrace(string.Format("ElteLor.Reinit.Exception[{0}]", e.Message));
                InvalidAdapter(1);
            }
        }

        /// <summary>
        /// Channel 0 addresses all channels at once, the same as in the LED commands.
        /// </summary>
        public void SetPhantomOnAll() 
        {
            // Sends "PP 0 1", which EnQueue terminates with a carriage return. Channel 0 switches
            // phantom power on every channel, and only the CDT100 types get the command.
            if (deviceType == DeviceTypes.CDT100mki || deviceType == DeviceTypes.CDT100mkii)
            {
                EnQueue(string.Format("{0}{1}{2}{3}{4}", DEV_CMD_SET_PHANTOM, DEV_CMD_SEPERATOR, 0, DEV_CMD_SEPERATOR, STATE_ON));
            }
        }

        public void SetPhantomOffAll() 
        {
            if (deviceType == DeviceTypes.CDT100mki || deviceType == DeviceTypes.CDT100mkii)
            {
                // Same as SetPhantomOnAll with STATE_OFF, giving "PP 0 0".
                EnQueue(string.Format("{0}{1}{2}{3}{4}", DEV_CMD_SET_PHANTOM, DEV_CMD_SEPERATOR, 0, DEV_CMD_SEPERATOR, STATE_OFF));
            }
        }

        public void SetPhantomOn(ushort channel) 
        {
            if (deviceType == DeviceTypes.CDT100mki || deviceType == DeviceTypes.CDT100mkii)
            {
                // The channel is formatted as given, with no range check here. For example,
                // channel 3 gives "PP 3 1".
                EnQueue(string.Format("{0}{1}{2}{3}{4}", DEV_CMD_SET_PHANTOM, DEV_CMD_SEPERATOR, channel, DEV_CMD_SEPERATOR, STATE_ON));
            }
        }

        public void SetPhantomOff(ushort channel) 
        {
            if (deviceType == DeviceTypes.CDT100mki || deviceType == DeviceTypes.CDT100mkii)
            {
                // For example, channel 2 gives "PP 2 0". The device's ACK is parsed back through
                // the phantom branch in ParseResponse.
                EnQueue(string.Format("{0}{1}{2}{3}{4}", DEV_CMD_SET_PHANTOM, DEV_CMD_SEPERATOR, channel, DEV_CMD_SEPERATOR, STATE_OFF));
            }
        }

        public void SetArmCUp() 
        {
            if (deviceType == DeviceTypes.CDT100mki || deviceType == DeviceTypes.CDT100mkii)
            {
                // Queues "SARMC 1". The reply is read as a single state digit and stored through
                // SetArmCStateUp or SetArmCStateDown.
                EnQueue(string.Format("{0}{1}{2}", DEV_CMD_SET_ARM_C, DEV_CMD_SEPERATOR, STATE_ON));
            }
        }

        public void SetArmCDown() 
        {
            if (deviceType == DeviceTypes.CDT100mki || deviceType == DeviceTypes.CDT100mkii)
            {
                // Queues "SARMC 0". The arm commands are only sent for the two CDT100 types.
                EnQueue(string.Format("{0}{1}{2}", DEV_CMD_SET_ARM_C, DEV_CMD_SEPERATOR, STATE_OFF));
            }
        }

        /// <summary>
        /// Every type except MKI, including Unknown, uses the touch-sense command.
        /// </summary>
        public void SetLedRedOnAll() 
        {
            if (deviceType == DeviceTypes.CDT100mki)
            {
                // MKI uses the SCH32 family, giving "SCH32 0 R=1". Every other type gets "STS 0
                // R=1".
                EnQueue(string.Format("{0}{1}{2}{3}{4}{5}", DEV_CMD_SET_CH32, DEV_CMD_SEPERATOR, 0, DEV_CMD_SEPERATOR, DEV_CMD_LED_RED, STATE_ON));
            }
            else
            {
                EnQueue(string.Format("{0}{1}{2}{3}{4}{5}", DEV_CMD_SET_TS, DEV_CMD_SEPERATOR, 0, DEV_CMD_SEPERATOR, DEV_CMD_LED_RED, STATE_ON));
            }
        }

        public void SetLedRedOffAll() 
        {
            if (deviceType == DeviceTypes.CDT100mki)
            {
                // Gives "SCH32 0 R=0" on MKI and "STS 0 R=0" otherwise.
                EnQueue(string.Format("{0}{1}{2}{3}{4}{5}", DEV_CMD_SET_CH32, DEV_CMD_SEPERATOR, 0, DEV_CMD_SEPERATOR, DEV_CMD_LED_RED, STATE_OFF));
            }
            else
            {
                EnQueue(string.Format("{0}{1}{2}{3}{4}{5}", DEV_CMD_SET_TS, DEV_CMD_SEPERATOR, 0, DEV_CMD_SEPERATOR, DEV_CMD_LED_RED, STATE_OFF));
            }
        }

        public void SetLedGreenOnAll() 
        {
            if (deviceType == DeviceTypes.CDT100mki)
            {
                // Gives "SCH32 0 G=1" on MKI and "STS 0 G=1" otherwise.
                EnQueue(string.Format("{0}{1}{2}{3}{4}{5}", DEV_CMD_SET_CH32, DEV_CMD_SEPERATOR, 0, DEV_CMD_SEPERATOR, DEV_CMD_LED_GREEN, STATE_ON));
            }
            else
            {
                EnQueue(string.Format("{0}{1}{2}{3}{4}{5}", DEV_CMD_SET_TS, DEV_CMD_SEPERATOR, 0, DEV_CMD_SEPERATOR, DEV_CMD_LED_GREEN, STATE_ON));
            }
        }

        public void SetLedGreenOffAll() 
        {
            if (deviceType == DeviceTypes.CDT100mki)
            {
                // Gives "SCH32 0 G=0" on MKI and "STS 0 G=0" otherwise.
                EnQueue(string.Format("{0}{1}{2}{3}{4}{5}", DEV_CMD_SET_CH32, DEV_CMD_SEPERATOR, 0, DEV_CMD_SEPERATOR, DEV_CMD_LED_GREEN, STATE_OFF));
            }
            else
            {
                EnQueue(string.Format("{0}{1}{2}{3}{4}{5}", DEV_CMD_SET_TS, DEV_CMD_SEPERATOR, 0, DEV_CMD_SEPERATOR, DEV_CMD_LED_GREEN, STATE_OFF));
            }
        }

        public void SetLedBlueOnAll() 
        {
            // Only MKII and C303D get a blue LED command; other types queue nothing.
            if (deviceType == DeviceTypes.CDT100mkii || deviceType == DeviceTypes.C303D)
            {
                // Queues "STS 0 B=1", setting blue on all channels at once.
                EnQueue(string.Format("{0}{1}{2}{3}{4}{5}", DEV_CMD_SET_TS, DEV_CMD_SEPERATOR, 0, DEV_CMD_SEPERATOR, DEV_CMD_LED_BLUE, STATE_ON));
            }            
        }

        public void SetLedBlueOffAll() 
        {
            if (deviceType == DeviceTypes.CDT100mkii || deviceType == DeviceTypes.C303D)
            {
                // Queues "STS 0 B=0".
                EnQueue(string.Format("{0}{1}{2}{3}{4}{5}", DEV_CMD_SET_TS, DEV_CMD_SEPERATOR, 0, DEV_CMD_SEPERATOR, DEV_CMD_LED_BLUE, STATE_OFF));
            }            
        }

        public void SetLedRedOn(ushort channel) 
        {
            if (deviceType == DeviceTypes.CDT100mki)
            {
                // For example, channel 2 on MKI gives "SCH32 2 R=1". The parser reads the channel
                // back as the token between the first two separators.
                EnQueue(string.Format("{0}{1}{2}{3}{4}{5}", DEV_CMD_SET_CH32, DEV_CMD_SEPERATOR, channel, DEV_CMD_SEPERATOR, DEV_CMD_LED_RED, STATE_ON));
            }
            else
            {
                EnQueue(string.Format("{0}{1}{2}{3}{4}{5}", DEV_CMD_SET_TS, DEV_CMD_SEPERATOR, channel, DEV_CMD_SEPERATOR, DEV_CMD_LED_RED, STATE_ON));
            }
        }

        public void SetLedRedOff(ushort channel) 
        {
            if (deviceType == DeviceTypes.CDT100mki)
            {
                // Channel 4 on MKI gives "SCH32 4 R=0".
                EnQueue(string.Format("{0}{1}{2}{3}{4}{5}", DEV_CMD_SET_CH32, DEV_CMD_SEPERATOR, channel, DEV_CMD_SEPERATOR, DEV_CMD_LED_RED, STATE_OFF));
            }
            else
            {
                EnQueue(string.Format("{0}{1}{2}{3}{4}{5}", DEV_CMD_SET_TS, DEV_CMD_SEPERATOR, channel, DEV_CMD_SEPERATOR, DEV_CMD_LED_RED, STATE_OFF));
            }            
        }

        public void SetLedGreenOn(ushort channel) 
        {
            if (deviceType == DeviceTypes.CDT100mki)
            {
                // Channel 1 on MKI gives "SCH32 1 G=1".
                EnQueue(string.Format("{0}{1}{2}{3}{4}{5}", DEV_CMD_SET_CH32, DEV_CMD_SEPERATOR, channel, DEV_CMD_SEPERATOR, DEV_CMD_LED_GREEN, STATE_ON));
            }
            else
            {
                EnQueue(string.Format("{0}{1}{2}{3}{4}{5}", DEV_CMD_SET_TS, DEV_CMD_SEPERATOR, channel, DEV_CMD_SEPERATOR, DEV_CMD_LED_GREEN, STATE_ON));
            }     
        }

        public void SetLedGreenOff(ushort channel) 
        {
            if (deviceType == DeviceTypes.CDT100mki)
            {
                // Channel 1 on MKI gives "SCH32 1 G=0".
                EnQueue(string.Format("{0}{1}{2}{3}{4}{5}", DEV_CMD_SET_CH32, DEV_CMD_SEPERATOR, channel, DEV_CMD_SEPERATOR, DEV_CMD_LED_GREEN, STATE_OFF));
            }
            else
            {
                EnQueue(string.Format("{0}{1}{2}{3}{4}{5}", DEV_CMD_SET_TS, DEV_CMD_SEPERATOR, channel, DEV_CMD_SEPERATOR, DEV_CMD_LED_GREEN, STATE_OFF));
            }           
        }

        public void SetLedBlueOn(ushort channel) 
        {
            if (deviceType == DeviceTypes.CDT100mkii || deviceType == DeviceTypes.C303D)
            {
                // For example, channel 3 gives "STS 3 B=1".
                EnQueue(string.Format("{0}{1}{2}{3}{4}{5}", DEV_CMD_SET_TS, DEV_CMD_SEPERATOR, channel, DEV_CMD_SEPERATOR, DEV_CMD_LED_BLUE, STATE_ON));
            }
        }

        public void SetLedBlueOff(ushort channel) 
        {
            if (deviceType == DeviceTypes.CDT100mkii || deviceType == DeviceTypes.C303D)
            {
                // For example, channel 3 gives "STS 3 B=0".
                EnQueue(string.Format("{0}{1}{2}{3}{4}{5}", DEV_CMD_SET_TS, DEV_CMD_SEPERATOR, channel, DEV_CMD_SEPERATOR, DEV_CMD_LED_BLUE, STATE_OFF));
            }           
        }

        /// <summary>
        /// MKI can address every channel with channel 0 in one command. The other models loop over
        /// channels 1–4, queueing four commands.
        /// </summary>
        public void SetLedRedBrightAll(ushort level) 
        {
            if (deviceType == DeviceTypes.CDT100mki)
            {
                // The product is computed as an int, so the level is scaled but not clamped. For
                // example, level 5 gives "SCH32B 0 R=50".
                EnQueue(string.Format("{0}{1}{2}{3}{4}{5}", DEV_CMD_SET_CH32_B, DEV_CMD_SEPERATOR, 0, DEV_CMD_SEPERATOR, DEV_CMD_LED_RED, (level * MULTIPLIER_MKI)));
            }
            else
            {
                // For MKII each call reads the cached green and blue for its own channel. For
                // C303D each call queues one STSB command; in both cases four entries are queued.
                for (ushort i = 1; i <= MAX_CHANNELS; i++)
                {
                    SetLedRedBright(i, level);
                }
            }             
        }

        /// <summary>
        /// MKI and C303D take a brightness level scaled by MULTIPLIER_MKI; for example, level 7 is
        /// sent as 70. MKII sets all three colours in one command, so the other two colours are
        /// taken from the current cached state to keep them unchanged.
        /// </summary>
        public void SetLedRedBright(ushort channel, ushort level) 
        {
            if (deviceType == DeviceTypes.CDT100mki)
            {
                // For example, channel 2 at level 7 gives "SCH32B 2 R=70".
                EnQueue(string.Format("{0}{1}{2}{3}{4}{5}", DEV_CMD_SET_CH32_B, DEV_CMD_SEPERATOR, channel, DEV_CMD_SEPERATOR, DEV_CMD_LED_RED, (level * MULTIPLIER_MKI)));
            }
            else if (deviceType == DeviceTypes.C303D)
            {
                // C303D uses STSB with the same ×10 scaling; for example, "STSB 1 R=30" for level
                // 3.
                EnQueue(string.Format("{0}{1}{2}{3}{4}{5}", DEV_CMD_SET_TSB, DEV_CMD_SEPERATOR, channel, DEV_CMD_SEPERATOR, DEV_CMD_LED_RED, (level * MULTIPLIER_MKI)));
            }
            else if (deviceType == DeviceTypes.CDT100mkii)
            {
                // Level is sent raw for MKII and is expected to be 0–255, matching the range
                // accepted when parsing replies.
                ushort red = level;
                // Green and blue come from what the state holds right now. A brightness reply
                // still waiting in the queue is not yet reflected in them.
                ushort green = myState.GetLedGreenStateBright(channel);
                ushort blue = myState.GetLedBlueStateBright(channel);

                // For example, channel 2 with red 200 and cached green 0 and blue 128 gives "SRGB
                // 2 200 0 128".
                EnQueue(string.Format("{0}{1}{2}{3}{4}{5}{6}{7}{8}", DEV_CMD_SET_RGB, DEV_CMD_SEPERATOR, channel, DEV_CMD_SEPERATOR, red, DEV_CMD_SEPERATOR, green, DEV_CMD_SEPERATOR, blue));
            }
        }

        public void SetLedGreenBrightAll(ushort level) 
        {
            if (deviceType == DeviceTypes.CDT100mki)
            {
                // Level 4 gives "SCH32B 0 G=40" on MKI.
                EnQueue(string.Format("{0}{1}{2}{3}{4}{5}", DEV_CMD_SET_CH32_B, DEV_CMD_SEPERATOR, 0, DEV_CMD_SEPERATOR, DEV_CMD_LED_GREEN, (level * MULTIPLIER_MKI)));
            }
            else
            {
                for (ushort i = 1; i <= MAX_CHANNELS; i++)
                {
                    SetLedGreenBright(i, level);
                }
            }
        }

        public void SetLedGreenBright(ushort channel, ushort level) 
        {
            if (deviceType == DeviceTypes.CDT100mki)
            {
                // Channel 1 at level 10 on MKI gives "SCH32B 1 G=100".
                EnQueue(string.Format("{0}{1}{2}{3}{4}{5}", DEV_CMD_SET_CH32_B, DEV_CMD_SEPERATOR, channel, DEV_CMD_SEPERATOR, DEV_CMD_LED_GREEN, (level * MULTIPLIER_MKI)));
            }
            else if (deviceType == DeviceTypes.C303D)
            {
                EnQueue(string.Format("{0}{1}{2}{3}{4}{5}", DEV_CMD_SET_TSB, DEV_CMD_SEPERATOR, channel, DEV_CMD_SEPERATOR, DEV_CMD_LED_GREEN, (level * MULTIPLIER_MKI)));
            }
            else if (deviceType == DeviceTypes.CDT100mkii)
            {
                // Red and blue keep their cached values, so only green changes in the SRGB
                // command.
                ushort red = myState.GetLedRedStateBright(channel);
                ushort green = level;
                ushort blue = myState.GetLedBlueStateBright(channel);

                EnQueue(string.Format("{0}{1}{2}{3}{4}{5}{6}{7}{8}", DEV_CMD_SET_RGB, DEV_CMD_SEPERATOR, channel, DEV_CMD_SEPERATOR, red, DEV_CMD_SEPERATOR, green, DEV_CMD_SEPERATOR, blue));
            }
        }

        /// <summary>
        /// MKI has no blue LED, so nothing is sent for it.
        /// </summary>
        public void SetLedBlueBrightAll(ushort level) 
        {
            if (deviceType == DeviceTypes.CDT100mkii || deviceType == DeviceTypes.C303D)
            {
                // Queues four commands, one per channel 1–4, through SetLedBlueBright.
                for (ushort i = 1; i <= MAX_CHANNELS; i++)
                {
                    SetLedBlueBright(i, level);
                }
            }
        }

        /// <summary>
        /// An MKI device falls through both branches, so no command is sent.
        /// </summary>
        public void SetLedBlueBright(ushort channel, ushort level) 
        {
            if (deviceType == DeviceTypes.C303D)
            {
                // For example, channel 2 at level 6 gives "STSB 2 B=60".
                EnQueue(string.Format("{0}{1}{2}{3}{4}{5}", DEV_CMD_SET_TSB, DEV_CMD_SEPERATOR, channel, DEV_CMD_SEPERATOR, DEV_CMD_LED_BLUE, (level * MULTIPLIER_MKI)));
            }
            else if (deviceType == DeviceTypes.CDT100mkii)
            {
                // Red and green are taken from the cached state, so only blue changes.
                ushort red = myState.GetLedRedStateBright(channel);
                ushort green = myState.GetLedGreenStateBright(channel);
                ushort blue = level;

                EnQueue(string.Format("{0}{1}{2}{3}{4}{5}{6}{7}{8}", DEV_CMD_SET_RGB, DEV_CMD_SEPERATOR, channel, DEV_CMD_SEPERATOR, red, DEV_CMD_SEPERATOR, green, DEV_CMD_SEPERATOR, blue));
            }
        }

        public void PresetSave() 
        {
            if (deviceType == DeviceTypes.CDT100mki || deviceType == DeviceTypes.CDT100mkii)
            {
                // Queues "SAVE 0". The device's ACK triggers the PresetSaved callback in
                // ParseResponse.
                EnQueue(string.Format("{0}{1}{2}", DEV_CMD_PRESET_SAVE, DEV_CMD_SEPERATOR, 0));
            }
        }

        public void PresetLoad() 
        {
            if (deviceType == DeviceTypes.CDT100mki || deviceType == DeviceTypes.CDT100mkii)
            {
                // Queues "LOAD 0". Its ACK makes ParseResponse queue queries that read the
                // restored state back.
                EnQueue(string.Format("{0}{1}{2}", DEV_CMD_PRESET_LOAD, DEV_CMD_SEPERATOR, 0));
            }
        }

        /// <summary>
        /// Every command path goes through EnQueue. If the queue is not empty and unlocked, a
        /// command added here waits for the next GoodResponse or FailedResponse to send it.
        /// </summary>
        public void EnQueue(string msg) 
        {
            try
            {
                // A null message is ignored without tracing.
                if (msg != null)
                {
                    // The queue is normally created by the constructor and replaced by ResetData;
                    // this only covers its absence.
                    if (myQueue == null)
                        myQueue = new CrestronQueue(MAX_QUEUE);

                    // The emptiness check happens before enqueuing, so only the first item of an
                    // idle queue triggers an immediate send. Later items wait until a response
                    // arrives and unlocks the queue.
                    bool wasEmpty = myQueue.IsEmpty;

                    // Every queued command gets the carriage-return terminator here, so callers
                    // pass bare command text.
                    myQueue.TryToEnqueue(msg + DEV_CMD_DELIM);

                    // When the queue was empty, the new command goes out at once unless a command
                    // is still in flight.
                    if (wasEmpty)
                        DeQueue();
                }
            }
            catch(Exception e)
            {
                SendTrace(string.Format("ElteLor.EnQueue.Exception[{0}]", e.Message));
            }
        }

        public void SetLocalAddress(string address) 
        {
            // Null and empty both become string.Empty. Reinit still overwrites this field from the
            // adapter lookup.
            localAddress = (address != null && address.Length > 0) ? address : string.Empty;
        }

        public string GetLocalAddress() 
        {
            // Never returns null.
            return (localAddress != null) ? localAddress : string.Empty;
        }

        public void SetLocalPort(ushort port) 
        {
            // For a ushort this check always passes, so any value, including 0, is stored.
            if (port >= 0)
                localPort = port;
        }

        public int GetLocalPort() 
        {
            // Returned as int although it is set from a ushort.
            return localPort;
        }

        public void SetRemoteAddress(string address) 
        {
            // Null and empty both become string.Empty. Reinit needs a non-empty value here to
            // create the socket.
            remoteAddress = (address != null && address.Length > 0) ? address : string.Empty;
        }

        public string GetRemoteAddress() 
        {
            return (remoteAddress != null) ? remoteAddress : string.Empty;
        }

        public void SetRemotePort(ushort port) 
        {
            // The check always passes for a ushort, so 0 is stored too. Reinit treats 0 as "no
            // socket".
            if (port >= 0)
                remotePort = port;
        }

        public ushort GetRemotePort() 
        {
            return remotePort;
        }

        public void SetAdapterType(ushort type) 
        {
            // Stored as a plain number. Reinit casts it to EthernetAdapterType, and FailedResponse
            // passes it back to Reinit.
            adapterType = type;
        }

        public int GetAdapterType() 
        {
            // Returned as int, although SetAdapterType only accepts a ushort.
            return adapterType;
        }

        /// <summary>
        /// The state is reset and feedback pushed before the socket is dropped, so the UI shows the
        /// cleared state. The queue and buffer are replaced with new objects rather than emptied.
        /// </summary>
        void ResetData() 
        {
            // Exceptions here are traced. Steps after the failing one are skipped, so the old
            // queue or socket may survive.
            try
            {
                if (myState != null)
                {
                    myState.ResetAllStates();
                    DoUpdateFB();
                }

                // Reinit depends on these being cleared and then set again from its arguments.
                SetRemoteAddress(string.Empty);
                SetRemotePort(0);

                // The lock and timers are cleared. Otherwise a stale response timer could fire
                // FailedResponse against the new connection.
                SetQueueIsLocked(false);

                StopHeartbeatTimer();
                StopResponseTimer();

                // Timeouts and counters go back to their defaults, so a new connection starts with
                // a 30 s heartbeat, 2 s response timeout and no failures.
                SetHeartbeatTimeout(MAX_HEARTBEAT_TIME);
                SetResponseTimeout(MAX_RESPONSE_TIME);
                SetFailedResponseCount(0);
                SetLastOutWasHeartbeat(false);

                // Replacing the queue drops every command that was still waiting to be sent.
                myQueue = new CrestronQueue(MAX_QUEUE);
                myBuffer = new ByteBuffer();
                // The old server is only disabled here. The field keeps it until Reinit assigns a
                // new one, which happens only when the address and port checks pass.
                if (myCDT100 != null)
                    myCDT100.DisableUDPServer();
            }
            catch(Exception e)
            {
                SendTrace(string.Format("ElteLor.ResetData.Exception[{0}]", e.Message));
            }
        }

        public void StartAsync() 
        {
            // Sends the local address and port joined by a colon, for example "SASIP
            // <address>:<port>". It is queued like any other command.
            EnQueue(string.Format("{0}{1}{2}:{3}", DEV_CMD_ASYNC, DEV_CMD_SEPERATOR, localAddress, localPort));
        }
        
        /// <summary>
        /// Only the two CDT100 types map to a mode number; C303D and Unknown queue nothing.
        /// </summary>
        public void SetMode(DeviceTypes device) 
        {
            if (device == DeviceTypes.CDT100mki)
            {
                EnQueue(string.Format("{0}{1}{2}", DEV_CMD_SET_MODE, DEV_CMD_SEPERATOR, MODE_MKI));
            }
            else if (device == DeviceTypes.CDT100mkii)
            {
                EnQueue(string.Format("{0}{1}{2}", DEV_CMD_SET_MODE, DEV_CMD_SEPERATOR, MODE_MKII));
            }
        }

        /// <summary>
        /// Public so other code can see whether a command is currently waiting for its reply.
        /// </summary>
        public bool GetQueueIsLocked() 
        {
            return queueIsLocked;
        }

        /// <summary>
        /// Setting this by hand changes when DeQueue will send. Clearing it while a command is in
        /// flight lets a second one go out before the first is answered.
        /// </summary>
        public void SetQueueIsLocked(bool state)
        {
            queueIsLocked = state;
        }

        /// <summary>
        /// A null queue counts as having no items.
        /// </summary>
        bool GetQueueHasItems() 
        {
            return ((myQueue != null) && !myQueue.IsEmpty);
        }

        /// <summary>
        /// Only one command is ever in flight. The queue stays locked from just before the send
        /// until GoodResponse or FailedResponse clears it, so replies can be matched to commands
        /// in order.
        /// </summary>
        void DeQueue() 
        {
            try
            {
                if (myQueue != null)
                {
                    // Nothing is sent while locked. The command stays queued until GoodResponse or
                    // FailedResponse clears the lock and calls back in.
                    if (GetQueueHasItems() && (!GetQueueIsLocked()))
                    {
                        // The queue returns object, and only strings are ever queued, by EnQueue.
                        string msg = (string)myQueue.TryToDequeue();

                        if (msg != null)
                        {
                            // A command containing the heartbeat keyword marks itself as a
                            // heartbeat. Its reply then skips the feedback push and instead drives
                            // the initialisation check in GoodResponse.
                            if (msg.Contains(DEV_CMD_VERSION))
                            {
                                SetLastOutWasHeartbeat(true);
                                // Restarting on every heartbeat send schedules the next heartbeat
                                // 30 s (by default) after this one leaves.
                                RestartHeartbeatTimer();
                            }
                            else 
                            {
                                // Any other command clears the flag, so GoodResponse treats its
                                // reply as a real command reply.
                                SetLastOutWasHeartbeat(false);
                            }

                            // The queue is locked and the response timer starts before sending,
                            // so a reply handled on the receive thread before the send returns
                            // still unlocks the queue. A reply must arrive within the response
                            // timeout (2000 ms by default), or FailedResponse fires.
                            SetQueueIsLocked(true);

                            // A new response timer replaces any previous one, so only the latest
                            // send can time out.
                            RestartResponseTimer();

                            SendMessage(msg);
                        }
                    }
                }
            }
            catch(Exception e)
            {
                SendTrace(string.Format("ElteLor.DeQueue.Exception[{0}]", e.Message));
            }
        }

        /// <summary>
        /// Converts the terminated string to bytes and sends the whole array. If myCDT100 is null
        /// or the send throws, the error is only traced, and the response timer still runs to
        /// FailedResponse.
        /// </summary>
        void SendMessage(string msg) 
        {
            try
            {
                if (msg != null)
                {
                    byte[] myBytes = StringUtil.toByteArray(msg);

                    myCDT100.SendData(myBytes, myBytes.Length);

                    // The trace follows the send, so it appears only when SendData returned
                    // without an exception.
                    SendTrace(string.Format("ElteLor.SendMessage[{0}]", msg));
                }
            }
            catch(Exception e)
            {
                SendTrace(string.Format("ElteLor.SendMessage.Exception[{0}]", e.Message));
            }
        }

        /// <summary>
        /// The heartbeat is queued like any command, so it waits behind commands already queued
        /// rather than going out at once.
        /// </summary>
        void DoHeartbeat() 
        {
            EnQueue(string.Format("{0}", DEV_CMD_VERSION));
        }

        public void SetLastOutWasHeartbeat(bool state)
        {
            // Public, but DeQueue, GoodResponse and FailedResponse keep this flag in step with
            // what was actually sent.
            lastOutWasHeartbeat = state;
        }

        public bool GetLastOutWasHeartbeat()
        {
            return lastOutWasHeartbeat;
        }

        public void SetHeartbeatTimeout(long tmsec) 
        {
            // The value is truncated to ushort. Any timeout above 65535 ms wraps around.
            heartbeatTimeout = (ushort)tmsec;
        }

        public ushort GetHeartbeatTimeout() 
        {
            // Read each time the heartbeat timer is created, so a new value applies from the next
            // restart.
            return heartbeatTimeout;
        }

        private void StartHeartbeatTimer() 
        {
            // Each restart creates a new single-shot timer. The heartbeat repeats only because
            // each heartbeat send restarts this timer, 30 s by default.
            heartbeatTimer = new CTimer(HeartbeatTimerEvent, GetHeartbeatTimeout());
        }

        private void StopHeartbeatTimer()
        {
            if (heartbeatTimer != null)
            {
                // Stop and Dispose are both called. The field keeps pointing at the disposed timer
                // until StartHeartbeatTimer assigns a new one.
                heartbeatTimer.Stop();
                heartbeatTimer.Dispose();
            }
        }

        private void RestartHeartbeatTimer()
        {
            StopHeartbeatTimer();
            StartHeartbeatTimer();
        }

        /// <summary>
        /// Runs on the timer's thread, not the caller's. It only queues a heartbeat, which DeQueue
        /// sends if the queue is unlocked.
        /// </summary>
        void HeartbeatTimerEvent(object o) 
        {
            DoHeartbeat();
        }

        void StartWaitTimer(long tmsec) 
        {
            // A fresh single-shot timer each time. RestartWaitTimer disposes the previous one
            // first.
            waitTimer = new CTimer(WaitTimerEvent, tmsec);
        }

        void StopWaitTimer()
        {
            if (waitTimer != null)
            {
                waitTimer.Stop();
                waitTimer.Dispose();
            }
        }

        void RestartWaitTimer(long tmsec)
        {
            // Stopping first makes sure only one pending delayed heartbeat exists at a time.
            StopWaitTimer();
            StartWaitTimer(tmsec);
        }

        /// <summary>
        /// The wait timer fires once, sends a heartbeat, and then disposes itself.
        /// </summary>
        void WaitTimerEvent(object o) 
        {
            // The heartbeat is queued before the timer is disposed inside its own callback.
            DoHeartbeat();
            StopWaitTimer();
        }

        public void SetResponseTimeout(long tmsec) 
        {
            // Truncated to ushort like the heartbeat timeout. The new value applies to the next
            // RestartResponseTimer.
            responseTimeout = (ushort)tmsec;
        }

        public ushort GetResponseTimeout() 
        {
            return responseTimeout;
        }

        /// <summary>
        /// Values of MAX_FAILED_RSP or above are ignored here. Only IncrementFailedResponseCount
        /// can reach the limit of 3 that triggers a reconnect.
        /// </summary>
        public void SetFailedResponseCount(ushort count) 
        {
            if (count >= 0 && count < MAX_FAILED_RSP)
                failedResponseCount = count;
        }

        public ushort GetFailedResponseCount() 
        {
            // Public so callers can see how close the link is to the reconnect limit.
            return failedResponseCount;
        }

        /// <summary>
        /// The count saturates at MAX_FAILED_RSP, so it never passes 3.
        /// </summary>
        void IncrementFailedResponseCount() 
        {
            if (failedResponseCount < MAX_FAILED_RSP)
                failedResponseCount++;
        }

        void StartResponseTimer() 
        {
            // Each send creates a new single-shot timer that calls FailedResponse if it is not
            // stopped first.
            responseTimer = new CTimer(ResponseTimerEvent, GetResponseTimeout());
        }

        void StopResponseTimer() 
        {
            if (responseTimer != null)
            {
                responseTimer.Stop();
                // Disposing here is what stops a timer from a reply that has already arrived from
                // later reporting a failure.
                responseTimer.Dispose();
            }
        }

        void RestartResponseTimer()
        {
            StopResponseTimer();
            StartResponseTimer();
        }

        /// <summary>
        /// Runs only if no delimited reply reached GoodResponse within the response timeout.
        /// </summary>
        void ResponseTimerEvent(object o) 
        {
            FailedResponse();
        }

        /// <summary>
        /// The order below matters. The queue is unlocked before StartAsync and DeQueue run, so the
        /// async-registration command and any pending command are actually sent rather than left
        /// waiting.
        /// </summary>
        void GoodResponse() 
        {
            try
            {
                // Any delimited reply, even a NACK, marks the link as communicating.
                myState.SetIsCommunicating(true);

                // Heartbeat replies do not push feedback; only replies to real commands do.
                if (!GetLastOutWasHeartbeat())
                    DoUpdateFB();

                // Any good reply resets the count, so only failures with no reply between them
                // lead to a reconnect.
                SetFailedResponseCount(0);
                // Stopped before anything else is queued, so the timer of the command just
                // answered cannot later count as a failure.
                StopResponseTimer();

                // After a heartbeat reply, when not already initialising, the state object's
                // initialisation sequence is started.
                if (GetLastOutWasHeartbeat() && !myState.GetIsInitializing())
                {
                    // This call on the state object only happens after a heartbeat reply while the
                    // state is not already initialising.
                    myState.GetInitialized();
                }

                // Cleared here so the next reply is not mistaken for a heartbeat reply unless
                // DeQueue sends another heartbeat.
                SetLastOutWasHeartbeat(false);
                SetQueueIsLocked(false);

                // Once the state reports initialisation complete, the flags are flipped exactly
                // once. The async registration, which carries the local IP and port, is then
                // queued.
                if (myState.GetIsInitializing() && myState.IsInitialized())
                {
                    // Clearing the initialising flag first makes this block run once per
                    // initialisation. StartAsync therefore registers once.
                    myState.SetIsInitializing(false);
                    myState.SetIsInitialized(true);

                    StartAsync();
                }

                // Sends the next queued command, which may be the registration just queued or one
                // the caller added meanwhile.
                DeQueue();
            }
            catch(Exception e)
            {
                SendTrace(string.Format("ElteLor.GoodResponse.Exception[{0}]", e.Message));
            }
        }

        /// <summary>
        /// Failures are counted up to MAX_FAILED_RSP (3). On the third consecutive failure the
        /// connection is rebuilt through Reinit with the settings saved earlier. Below that limit
        /// the failed command is dropped and the next one is sent.
        /// </summary>
        void FailedResponse()
        {
            try
            {
                // The count is raised first, so the third consecutive timeout reaches the limit in
                // the check below.
                IncrementFailedResponseCount();

                if (GetFailedResponseCount() == MAX_FAILED_RSP)
                {
                    // The current field values are passed into Reinit. Reinit calls ResetData
                    // before applying them, so they are only cleared after they have already been
                    // captured as arguments.
                    Reinit((ushort)deviceType, remoteAddress, remotePort, (ushort)adapterType);
                }
                else
                {
                    // The command that timed out is not retried; it has already been removed from
                    // the queue.
                    StopResponseTimer();

                    SetLastOutWasHeartbeat(false);
                    SetQueueIsLocked(false);

                    // Sends the next waiting command, if any, with a fresh response timer.
                    DeQueue();

                    // When nothing else is waiting, a heartbeat is scheduled 2 s later. That keeps
                    // probing the device, so the failure count can still reach the reconnect
                    // limit.
                    if (!GetQueueHasItems())
                        RestartWaitTimer(2000/*msec*/);
                }
            }
            catch(Exception e)
            {
                SendTrace(string.Format("ElteLor.FailedResponse.Exception[{0}]", e.Message));
            }
        }

        /// <summary>
        /// The receive callback for the UDP server. It may be re-entered while an earlier call is
        /// still parsing, which the isParsing flag handles.
        /// </summary>
        void ReceiveData(UDPServer sender, int byteReceived) 
        {
            try 
            {
                if (myBuffer == null)
                    myBuffer = new ByteBuffer();

                // Only the reported byte count is copied from the server's buffer, so stale bytes
                // past it are not appended.
                myBuffer.Append(sender.IncomingDataBuffer, byteReceived);

                // This guard stops re-entry while the loop below is still draining the buffer.
                // Bytes appended meanwhile are picked up by the same loop, because it searches the
                // buffer again after every reply.
                if (!isParsing)
                {
                    isParsing = true;

                    // Replies are split on the two-byte delimiter (carriage return then a zero
                    // byte). Each complete reply is cut off the front of the buffer before it is
                    // parsed, so a partial reply stays buffered until the next datagram completes
                    // it.
                    for (int index = myBuffer.IndexOf(DEV_RSP_DELIM); index >= 0; index = myBuffer.IndexOf(DEV_RSP_DELIM))
                    {
                        // The cut-off length is the reply plus the two-byte delimiter.
                        int rspLen = DEV_RSP_DELIM.Length;
                        // The reply bytes before the delimiter are copied out. The delimiter
                        // itself is not included.
                        ByteBuffer rsp = myBuffer.SubByteBuffer(0, index);

                        SendTrace(string.Format("ElteLor.ReceiveData[{0}]", rsp.ToString()));

                        // For example, with a 9-byte reply at the front, 11 bytes (9 plus the
                        // 2-byte delimiter) are removed, and the next reply starts at position 0.
                        myBuffer.Delete(0, index + rspLen);

                        // Parsing errors are caught inside ParseResponse, so GoodResponse still
                        // runs for a reply that failed to parse.
                        ParseResponse(rsp);

                        // Every delimited reply counts as a good response, even a NACK or text the
                        // parser does not recognise. That reply unlocks the queue and sends the
                        // next command.
                        GoodResponse();
                    }

                    // If anything in the loop throws, the catch skips this line and isParsing
                    // stays true. After that, later datagrams only append bytes.
                    isParsing = false;
                }

                // Receiving is re-armed for every datagram, so the next reply is not lost. If
                // anything above throws, control jumps to the catch and this line is skipped.
                myCDT100.ReceiveDataAsync(new UDPServerReceiveCallback(ReceiveData));
            }
            catch(Exception e)
            {
                SendTrace(string.Format("ElteLor.ReceiveData.Exception[{0}]", e.Message));
            }
        }

        /// <summary>
        /// Finds which command the reply answers by searching for its command word, pulls the
        /// channel and values out by offset, and writes them into myState. Feedback is not pushed
        /// here; GoodResponse does that afterwards unless the reply answered a heartbeat.
        /// </summary>
        void ParseResponse(ByteBuffer msg)
        {
            try
            {
                // Only replies containing ACK and no NACK update device state. Button input
                // status, checked further down, is handled whatever the ACK outcome.
                if (msg.IndexOf(DEV_RSP_NACK) == -1 && msg.IndexOf(DEV_RSP_ACK) >= 0)
                {
                    // The brightness commands are tested before their on/off counterparts, whose
                    // names are prefixes of them: the ON/OFF command text appears inside the
                    // brightness command text. Reordering these branches would send brightness
                    // replies to the on/off parser.
                    if (msg.IndexOf(DEV_CMD_SET_CH32_B) >= 0)
                    {
                        // The channel is the text between "SCH32B " and the next separator. For
                        // example, "ACK SCH32B 2 R=70" gives channel 2.
                        ushort ch = ushort.Parse(StringUtil.getBoundString(msg.ToString(), DEV_CMD_SET_CH32_B + DEV_CMD_SEPERATOR, DEV_CMD_SEPERATOR));
                        // The skip length assumes a single-digit channel. For example, "SCH32B 2 "
                        // gives 6+1+1+1 = 9 characters past the command start.
                        int redIndex = msg.IndexOf(DEV_CMD_SET_CH32_B) + (DEV_CMD_SET_CH32_B.Length + DEV_CMD_SEPERATOR.Length + (1 + DEV_CMD_SEPERATOR.Length));
                        // Everything up to and including the separator after the channel is
                        // removed. For the example reply, "R=70" remains.
                        msg.Delete(0, redIndex);
                        // Both marker positions are taken before either colour is consumed, so
                        // each check reflects the reply as it stood after the channel was cut.
                        int iredIndex = msg.IndexOf(DEV_CMD_LED_RED);
                        int igreenIndex = msg.IndexOf(DEV_CMD_LED_GREEN);

                        if (iredIndex >= 0)
                        {
                            // Red and green are parsed by stripping the prefix and reading the
                            // whole remainder as a number. This only works when one colour value
                            // is left in the reply.
                            msg.Delete(0, DEV_CMD_LED_RED.Length);

                            // After "R=" is removed, the rest must be a bare number. For example,
                            // "70" parses to 70.
                            int i = int.Parse(msg.ToString());
                            // The raw value is divided back to a 1–10 level; for example, 70
                            // becomes 7. Values outside the range are ignored rather than stored.
                            ushort d = (ushort)(i / MULTIPLIER_MKI);
                            if (d >= MIN_BRIGHTNESS_MKI && d <= MAX_BRIGHTNESS_MKI)
                            {
                                // Channel 0 stores the level for every channel, and channels 1–4
                                // store it for that one channel. Any other channel number is
                                // ignored.
                                if (ch == 0)
                                    myState.SetLedRedStateBrightAll(d);

                                if (ch > 0 && ch <= MAX_CHANNELS)
                                    myState.SetLedRedStateBright(ch, d);
                            }
                        }

                        if (igreenIndex >= 0)
                        {
                            // This deletes from the front of the buffer, which lines up with the
                            // marker only when the green field is the first thing left.
                            msg.Delete(0, DEV_CMD_LED_GREEN.Length);

                            int i = int.Parse(msg.ToString());
                            ushort d = (ushort)(i / MULTIPLIER_MKI);
                            if (d >= MIN_BRIGHTNESS_MKI && d <= MAX_BRIGHTNESS_MKI)
                            {
                                if (ch == 0)
                                    myState.SetLedGreenStateBrightAll(d);

                                if (ch > 0 && ch <= MAX_CHANNELS)
                                    myState.SetLedGreenStateBright(ch, d);
                            }
                        }
                    }
                    else if (msg.IndexOf(DEV_CMD_GET_CH32_B) >= 0)
                    {
                        // A GET reply names the requested channel the same way as a SET reply.
                        // Channel 0 means the reply carries a block for each channel.
                        ushort ch = ushort.Parse(StringUtil.getBoundString(msg.ToString(), DEV_CMD_GET_CH32_B + DEV_CMD_SEPERATOR, DEV_CMD_SEPERATOR));

                        if (ch == 0)
                        {
                            for (ushort i = 1; i <= MAX_CHANNELS; i++)
                            {
                                // A reply for all channels is split into per-channel slices at
                                // each "CH<n>R=" marker. The last slice runs to the end of the
                                // reply.
                                int startIndex = msg.IndexOf("CH" + i + DEV_CMD_LED_RED);
                                int endIndex = 0;
                                if (i < MAX_CHANNELS)
                                {
                                    // The slice ends one byte before the next channel's marker,
                                    // which drops the separator. For example, with "CH2R=" at 20,
                                    // channel 1's slice ends at 19.
                                    endIndex = msg.IndexOf("CH" + (i + 1) + DEV_CMD_LED_RED) - 1;
                                }
                                else
                                {
                                    endIndex = msg.Length();
                                }

                                // The length is end minus start, so the slice runs from its own
                                // marker up to the separator before the next one.
                                ByteBuffer chMsg = msg.SubByteBuffer(startIndex, endIndex - startIndex);
                                ParseGetCH32BChannel(i, chMsg);
                            }
                        }

                        if (ch > 0 && ch <= MAX_CHANNELS)
                        {
                            // For a single channel, the slice runs from that channel's marker to
                            // the end of the reply.
                            ParseGetCH32BChannel(ch, msg.SubByteBuffer(msg.IndexOf("CH" + ch + DEV_CMD_LED_RED), msg.Length() - msg.IndexOf("CH" + ch + DEV_CMD_LED_RED)));
                        }
                    }
                    else if (msg.IndexOf(DEV_CMD_SET_CH32) >= 0)
                    {
                        // SCH32 is reached only when SCH32B was absent. For example, "ACK SCH32 3
                        // R=1" gives channel 3.
                        ushort ch = ushort.Parse(StringUtil.getBoundString(msg.ToString(), DEV_CMD_SET_CH32 + DEV_CMD_SEPERATOR, DEV_CMD_SEPERATOR));
                        // Same single-digit-channel skip as the brightness branch. It leaves "R=1"
                        // for the example reply.
                        int redIndex = msg.IndexOf(DEV_CMD_SET_CH32) + (DEV_CMD_SET_CH32.Length + DEV_CMD_SEPERATOR.Length + (1 + DEV_CMD_SEPERATOR.Length));
                        msg.Delete(0, redIndex);
                        int iredIndex = msg.IndexOf(DEV_CMD_LED_RED);
                        int igreenIndex = msg.IndexOf(DEV_CMD_LED_GREEN);

                        if (iredIndex >= 0)
                        {
                            // Only the one character after "R=" is read. For example, "R=1" gives
                            // STATE_ON and "R=0" gives STATE_OFF.
                            switch (int.Parse(msg.Substring(iredIndex + DEV_CMD_LED_RED.Length, 1)))
                            {
                                case STATE_ON:
                                    if (ch == 0)
                                        myState.SetLedRedStateOnAll();

                                    if (ch > 0 && ch <= MAX_CHANNELS)
                                        myState.SetLedRedStateOn(ch);

                                    break;

                                case STATE_OFF:
                                    if (ch == 0)
                                        myState.SetLedRedStateOffAll();

                                    if (ch > 0 && ch <= MAX_CHANNELS)
                                        myState.SetLedRedStateOff(ch);

                                    break;
                            }
                        }

                        if (igreenIndex >= 0)
                        {
                            // Green is read the same way, one digit after "G=", and its position
                            // was found before anything was consumed after the cut.
                            switch (int.Parse(msg.Substring(igreenIndex + DEV_CMD_LED_GREEN.Length, 1)))
                            {
                                case STATE_ON:
                                    if (ch == 0)
                                        myState.SetLedGreenStateOnAll();

                                    if (ch > 0 && ch <= MAX_CHANNELS)
                                        myState.SetLedGreenStateOn(ch);

                                    break;

                                case STATE_OFF:
                                    if (ch == 0)
                                        myState.SetLedGreenStateOffAll();

                                    if (ch > 0 && ch <= MAX_CHANNELS)
                                        myState.SetLedGreenStateOff(ch);

                                    break;
                            }
                        }
                    }
                    else if (msg.IndexOf(DEV_CMD_GET_CH32) >= 0)
                    {
                        // For example, "ACK GCH32 0 …" gives channel 0 and takes the per-channel
                        // loop below.
                        ushort ch = ushort.Parse(StringUtil.getBoundString(msg.ToString(), DEV_CMD_GET_CH32 + DEV_CMD_SEPERATOR, DEV_CMD_SEPERATOR));

                        if (ch == 0)
                        {
                            for (ushort i = 1; i <= MAX_CHANNELS; i++)
                            {
                                // Same slicing as the GCH32B branch, keyed on "CH<n>R=".
                                int startIndex = msg.IndexOf("CH" + i + DEV_CMD_LED_RED);
                                int endIndex = 0;
                                if (i < MAX_CHANNELS)
                                {
                                    endIndex = msg.IndexOf("CH" + (i + 1) + DEV_CMD_LED_RED) - 1;
                                }
                                else
                                {
                                    endIndex = msg.Length();
                                }

                                ByteBuffer chMsg = msg.SubByteBuffer(startIndex, endIndex - startIndex);
                                ParseGetCH32Channel(i, chMsg);
                            }
                        }

                        if (ch > 0 && ch <= MAX_CHANNELS)
                        {
                            // The whole reply is passed; the channel parser finds the markers
                            // itself.
                            ParseGetCH32Channel(ch, msg);
                        }
                    }

                    // This chain starts a new if instead of continuing the one above. It relies on
                    // the TSB-before-TS order for the same prefix reason.
                    if (msg.IndexOf(DEV_CMD_SET_TSB) >= 0)
                    {
                        // STSB replies use the same layout as SCH32B, with a blue field added. For
                        // example, "ACK STSB 1 B=40" gives channel 1 and level 4.
                        ushort tsCh = ushort.Parse(StringUtil.getBoundString(msg.ToString(), DEV_CMD_SET_TSB + DEV_CMD_SEPERATOR, DEV_CMD_SEPERATOR));
                        int redIndex = msg.IndexOf(DEV_CMD_SET_TSB) + (DEV_CMD_SET_TSB.Length + DEV_CMD_SEPERATOR.Length + (1 + DEV_CMD_SEPERATOR.Length));
                        msg.Delete(0, redIndex);
                        int iredIndex = msg.IndexOf(DEV_CMD_LED_RED);
                        int igreenIndex = msg.IndexOf(DEV_CMD_LED_GREEN);
                        // Blue is parsed only on this touch-sense path; the SCH32 families have no
                        // blue field.
                        int iblueIndex = msg.IndexOf(DEV_CMD_LED_BLUE);

                        if (iredIndex >= 0)
                        {
                            msg.Delete(0, DEV_CMD_LED_RED.Length);

                            int i = int.Parse(msg.ToString());
                            ushort d = (ushort)(i / MULTIPLIER_MKI);
                            if (d >= MIN_BRIGHTNESS_MKI && d <= MAX_BRIGHTNESS_MKI)
                            {
                                if (tsCh == 0)
                                    myState.SetLedRedStateBrightAll(d);

                                if (tsCh > 0 && tsCh <= MAX_CHANNELS)
                                    myState.SetLedRedStateBright(tsCh, d);
                            }
                        }

                        if (igreenIndex >= 0)
                        {
                            msg.Delete(0, DEV_CMD_LED_GREEN.Length);

                            int i = int.Parse(msg.ToString());
                            ushort d = (ushort)(i / MULTIPLIER_MKI);
                            if (d >= MIN_BRIGHTNESS_MKI && d <= MAX_BRIGHTNESS_MKI)
                            {
                                if (tsCh == 0)
                                    myState.SetLedGreenStateBrightAll(d);

                                if (tsCh > 0 && tsCh <= MAX_CHANNELS)
                                    myState.SetLedGreenStateBright(tsCh, d);
                            }
                        }

                        if (iblueIndex >= 0)
                        {
                            // Like red and green, blue is read by removing the marker from the
                            // front and parsing the whole remainder.
                            msg.Delete(0, DEV_CMD_LED_BLUE.Length);

                            int i = int.Parse(msg.ToString());
                            ushort d = (ushort)(i / MULTIPLIER_MKI);
                            if (d >= MIN_BRIGHTNESS_MKI && d <= MAX_BRIGHTNESS_MKI)
                            {
                                if (tsCh == 0)
                                    myState.SetLedBlueStateBrightAll(d);

                                if (tsCh > 0 && tsCh <= MAX_CHANNELS)
                                    myState.SetLedBlueStateBright(tsCh, d);
                            }
                        }
                    }
                    else if (msg.IndexOf(DEV_CMD_GET_TSB) >= 0)
                    {
                        // GTSB channel blocks are located by "CH<n>" alone, without the colour
                        // marker used by the CH32 and TS branches.
                        ushort ts = ushort.Parse(StringUtil.getBoundString(msg.ToString(), DEV_CMD_GET_TSB + DEV_CMD_SEPERATOR, DEV_CMD_SEPERATOR));

                        if (ts == 0)
                        {
                            for (ushort i = 1; i <= MAX_CHANNELS; i++)
                            {
                                int startIndex = msg.IndexOf("CH" + i);
                                int endIndex = 0;
                                if (i < MAX_CHANNELS)
                                {
                                    // For example, with "CH3" at 30, channel 2's slice ends at 29
                                    // and leaves out the separator before "CH3".
                                    endIndex = msg.IndexOf("CH" + (i + 1)) - 1;
                                }
                                else
                                {
                                    endIndex = msg.Length();
                                }

                                ByteBuffer chMsg = msg.SubByteBuffer(startIndex, endIndex - startIndex);
                                ParseGetTSBChannel(i, chMsg);
                            }
                        }

                        if (ts > 0 && ts <= MAX_CHANNELS)
                        {
                            // A single-channel reply is sliced from "CH<ts>" to its end and parsed
                            // like one block of an all-channel reply.
                            ParseGetTSBChannel(ts, msg.SubByteBuffer(msg.IndexOf("CH" + ts), msg.Length() - msg.IndexOf("CH" + ts)));
                        }
                    }
                    else if (msg.IndexOf(DEV_CMD_SET_TS) >= 0)
                    {
                        // STS is reached only when STSB was absent. For example, "ACK STS 2 G=1"
                        // gives channel 2 and green on.
                        ushort tsCh = ushort.Parse(StringUtil.getBoundString(msg.ToString(), DEV_CMD_SET_TS + DEV_CMD_SEPERATOR, DEV_CMD_SEPERATOR));
                        int redIndex = msg.IndexOf(DEV_CMD_SET_TS) + (DEV_CMD_SET_TS.Length + DEV_CMD_SEPERATOR.Length + (1 + DEV_CMD_SEPERATOR.Length));
                        msg.Delete(0, redIndex);
                        int iredIndex = msg.IndexOf(DEV_CMD_LED_RED);
                        int igreenIndex = msg.IndexOf(DEV_CMD_LED_GREEN);
                        int iblueIndex = msg.IndexOf(DEV_CMD_LED_BLUE);

                        if (iredIndex >= 0)
                        {
                            switch (int.Parse(msg.Substring(iredIndex + DEV_CMD_LED_RED.Length, 1)))
                            {
                                case STATE_ON:
                                    if (tsCh == 0)
                                        myState.SetLedRedStateOnAll();

                                    if (tsCh > 0 && tsCh <= MAX_CHANNELS)
                                        myState.SetLedRedStateOn(tsCh);

                                    break;

                                case STATE_OFF:
                                    if (tsCh == 0)
                                        myState.SetLedRedStateOffAll();

                                    if (tsCh > 0 && tsCh <= MAX_CHANNELS)
                                        myState.SetLedRedStateOff(tsCh);

                                    break;
                            }
                        }

                        if (igreenIndex >= 0)
                        {
                            switch (int.Parse(msg.Substring(igreenIndex + DEV_CMD_LED_GREEN.Length, 1)))
                            {
                                case STATE_ON:
                                    if (tsCh == 0)
                                        myState.SetLedGreenStateOnAll();

                                    if (tsCh > 0 && tsCh <= MAX_CHANNELS)
                                        myState.SetLedGreenStateOn(tsCh);

                                    break;

                                case STATE_OFF:
                                    if (tsCh == 0)
                                        myState.SetLedGreenStateOffAll();

                                    if (tsCh > 0 && tsCh <= MAX_CHANNELS)
                                        myState.SetLedGreenStateOff(tsCh);

                                    break;
                            }
                        }

                        if (iblueIndex >= 0)
                        {
                            // Blue uses the same single-digit rule as red and green.
                            switch (int.Parse(msg.Substring(iblueIndex + DEV_CMD_LED_BLUE.Length, 1)))
                            {
                                case STATE_ON:
                                    if (tsCh == 0)
                                        myState.SetLedBlueStateOnAll();

                                    if (tsCh > 0 && tsCh <= MAX_CHANNELS)
                                        myState.SetLedBlueStateOn(tsCh);

                                    break;

                                case STATE_OFF:
                                    if (tsCh == 0)
                                        myState.SetLedBlueStateOffAll();

                                    if (tsCh > 0 && tsCh <= MAX_CHANNELS)
                                        myState.SetLedBlueStateOff(tsCh);

                                    break;
                            }
                        }
                    }
                    else if (msg.IndexOf(DEV_CMD_GET_TS) >= 0)
                    {
                        // Same as the GCH32 branch, but per-channel blocks go to
                        // ParseGetTSChannel, which also reads blue.
                        ushort ts = ushort.Parse(StringUtil.getBoundString(msg.ToString(), DEV_CMD_GET_TS + DEV_CMD_SEPERATOR, DEV_CMD_SEPERATOR));

                        if (ts == 0)
                        {
                            for (ushort i = 1; i <= MAX_CHANNELS; i++)
                            {
                                int startIndex = msg.IndexOf("CH" + i + DEV_CMD_LED_RED);
                                int endIndex = 0;
                                if (i < MAX_CHANNELS)
                                {
                                    endIndex = msg.IndexOf("CH" + (i + 1) + DEV_CMD_LED_RED) - 1;
                                }
                                else
                                {
                                    endIndex = msg.Length();
                                }

                                ByteBuffer chMsg = msg.SubByteBuffer(startIndex, endIndex - startIndex);
                                ParseGetTSChannel(i, chMsg);
                            }
                        }

                        if (ts > 0 && ts <= MAX_CHANNELS)
                        {
                            // The whole reply is passed for a single channel, as in the GCH32
                            // branch.
                            ParseGetTSChannel(ts, msg);
                        }
                    }
                    else if (msg.IndexOf(DEV_CMD_SET_RGB) >= 0)
                    {
                        // For example, "ACK SRGB 2 255 0 128" gives channel 2. The fixed skip then
                        // leaves "255 0 128".
                        ushort ch = ushort.Parse(StringUtil.getBoundString(msg.ToString(), DEV_CMD_SET_RGB + DEV_CMD_SEPERATOR, DEV_CMD_SEPERATOR));
                        int redIndex = msg.IndexOf(DEV_CMD_SET_RGB) + (DEV_CMD_SET_RGB.Length + DEV_CMD_SEPERATOR.Length + (1 + DEV_CMD_SEPERATOR.Length));
                        msg.Delete(0, redIndex);
                        // The RGB reply is read as three space-separated numbers after the
                        // channel; for example, "255 0 128".
                        int red = int.Parse(msg.Substring(0, msg.IndexOf(DEV_CMD_SEPERATOR)));
                        // Removes the red value and its trailing separator, so green is now at the
                        // front.
                        msg.Delete(0, msg.IndexOf(DEV_CMD_SEPERATOR) + 1);
                        int green = int.Parse(msg.Substring(0, msg.IndexOf(DEV_CMD_SEPERATOR)));
                        msg.Delete(0, msg.IndexOf(DEV_CMD_SEPERATOR) + 1);
                        // Blue is whatever remains after the second separator.
                        int blue = int.Parse(msg.ToString());

                        if ((red >= MIN_BRIGHTNESS_MKII && red <= MAX_BRIGHTNESS_MKII) &&
                            (green >= MIN_BRIGHTNESS_MKII && green <= MAX_BRIGHTNESS_MKII) &&
                            (blue >= MIN_BRIGHTNESS_MKII && blue <= MAX_BRIGHTNESS_MKII))
                        {
                            // This is only a trace showing that all three RGB values passed the
                            // 0–255 range check.
                            SendTrace("true");

                            if (ch == 0)
                            {
                                myState.SetLedRedStateBrightAll((ushort)red);
                                myState.SetLedGreenStateBrightAll((ushort)green);
                                myState.SetLedBlueStateBrightAll((ushort)blue);
                            }

                            if (ch > 0 && ch <= MAX_CHANNELS)
                            {
                                myState.SetLedRedStateBright(ch, (ushort)red);
                                myState.SetLedGreenStateBright(ch, (ushort)green);
                                myState.SetLedBlueStateBright(ch, (ushort)blue);
                            }
                        }
                    }
                    else if (msg.IndexOf(DEV_CMD_GET_RGB) >= 0)
                    {
                        // GRGB uses "CH<n>" markers like GTSB, and each block goes to
                        // ParseGetRGBChannel.
                        ushort ch = ushort.Parse(StringUtil.getBoundString(msg.ToString(), DEV_CMD_GET_RGB + DEV_CMD_SEPERATOR, DEV_CMD_SEPERATOR));

                        if (ch == 0)
                        {
                            for (ushort i = 1; i <= MAX_CHANNELS; i++)
                            {
                                int startIndex = msg.IndexOf("CH" + i);
                                int endIndex = 0;
                                if (i < MAX_CHANNELS)
                                {
                                    endIndex = msg.IndexOf("CH" + (i + 1)) - 1;
                                }
                                else
                                {
                                    endIndex = msg.Length();
                                }

                                ByteBuffer chMsg = msg.SubByteBuffer(startIndex, endIndex - startIndex);
                                ParseGetRGBChannel(i, chMsg);
                            }
                        }

                        if (ch > 0 && ch <= MAX_CHANNELS)
                        {
                            // Sliced from "CH<ch>" to the end of the reply, as in the GTSB branch.
                            ParseGetRGBChannel(ch, msg.SubByteBuffer(msg.IndexOf("CH" + ch), msg.Length() - msg.IndexOf("CH" + ch)));
                        }
                    }
                    else if (msg.IndexOf(DEV_CMD_SET_PHANTOM) >= 0)
                    {
                        // The query reply lists every channel as "PP<n>=ON" or "PP<n>=OFF". The
                        // fourth channel's slice ends just before the "ID" field, so that field
                        // must follow the phantom entries.
                        if (msg.IndexOf(DEV_CMD_QUERY) >= 0)
                        {
                            for (ushort i = 1; i <= MAX_CHANNELS; i++)
                            {
                                // For example, in "… PP1=ON PP2=OFF …", channel 1's slice runs
                                // from "PP1" to the separator before "PP2".
                                int startIndex = msg.IndexOf(DEV_CMD_SET_PHANTOM + i);
                                int endIndex = 0;
                                if (i < MAX_CHANNELS)
                                {
                                    endIndex = msg.IndexOf(DEV_CMD_SET_PHANTOM + (i + 1)) - 1;
                                }
                                else
                                {
                                    endIndex = msg.IndexOf("ID") - 1;
                                }

                                ByteBuffer chMsg = msg.SubByteBuffer(startIndex, endIndex - startIndex);

                                // Everything up to and including "=" is removed, so "PP1=ON"
                                // becomes "ON".
                                int index = chMsg.IndexOf("=");
                                chMsg.Delete(0, index + 1);

                                string s = chMsg.Substring(0, chMsg.Length());

                                // Only the exact strings ON and OFF change state; anything else in
                                // the slice is ignored.
                                switch (s)
                                {
                                    case "ON":
                                        myState.SetPhantomStateOn(i);
                                        break;

                                    case "OFF":
                                        myState.SetPhantomStateOff(i);
                                        break;
                                }
                            }
                        }
                        else
                        {
                            // A non-query phantom reply reads like the command. For example, "ACK
                            // PP 2 1" gives channel 2.
                            ushort ch = ushort.Parse(StringUtil.getBoundString(msg.ToString(), DEV_CMD_SET_PHANTOM + DEV_CMD_SEPERATOR, DEV_CMD_SEPERATOR));
                            int index = msg.IndexOf(DEV_CMD_SET_PHANTOM) + (DEV_CMD_SET_PHANTOM.Length + DEV_CMD_SEPERATOR.Length + (1 + DEV_CMD_SEPERATOR.Length));
                            msg.Delete(0, index);

                            // One digit is read right after the fixed skip; for example, 1
                            // switches phantom on.
                            switch (ushort.Parse(msg.Substring(0, 1)))
                            {
                                case STATE_ON:
                                    if (ch == 0)
                                        myState.SetPhantomStateOnAll();

                                    if (ch > 0 && ch <= MAX_CHANNELS)
                                        myState.SetPhantomStateOn(ch);

                                    break;

                                case STATE_OFF:
                                    if (ch == 0)
                                        myState.SetPhantomStateOffAll();

                                    if (ch > 0 && ch <= MAX_CHANNELS)
                                        myState.SetPhantomStateOff(ch);

                                    break;
                            }
                        }
                    }
                    else if (msg.IndexOf(DEV_CMD_SET_ARM_C) >= 0)
                    {
                        // The fixed offset assumes the reply starts with "ACK" followed by the
                        // command and two separators, so the state digit is all that remains.
                        int index = DEV_RSP_ACK.Length + (DEV_CMD_SET_ARM_C.Length + DEV_CMD_SEPERATOR.Length) + DEV_CMD_SEPERATOR.Length;
                        msg.Delete(0, index);

                        // The whole remainder must parse as a number. For example, "1" gives
                        // SetArmCStateUp and "0" gives SetArmCStateDown.
                        switch (ushort.Parse(msg.ToString()))
                        {
                            case ElteLor.STATE_ON:
                                myState.SetArmCStateUp();
                                break;

                            case ElteLor.STATE_OFF:
                                myState.SetArmCStateDown();
                                break;
                        }
                    }
                    else if (msg.IndexOf(DEV_CMD_GET_ARM_C) >= 0)
                    {
                        // The GARMC reply is handled exactly like the SARMC one, with the same
                        // fixed offset.
                        int index = DEV_RSP_ACK.Length + (DEV_CMD_GET_ARM_C.Length + DEV_CMD_SEPERATOR.Length) + DEV_CMD_SEPERATOR.Length;
                        msg.Delete(0, index);

                        switch (ushort.Parse(msg.ToString()))
                        {
                            case ElteLor.STATE_ON:
                                myState.SetArmCStateUp();
                                break;

                            case ElteLor.STATE_OFF:
                                myState.SetArmCStateDown();
                                break;
                        }
                    }
                    else if (msg.IndexOf(DEV_CMD_ADDRESS) >= 0)
                    {
                        // The switch address is everything after "ACK GAS ", taken verbatim.
                        int index = DEV_RSP_ACK.Length + DEV_CMD_SEPERATOR.Length + DEV_CMD_ADDRESS.Length + DEV_CMD_SEPERATOR.Length;
                        msg.Delete(0, index);

                        // Whatever follows the skipped prefix is kept, including any trailing
                        // text.
                        string address = msg.ToString();

                        myState.SetSwitchAddress(address);
                    }
                    else if (msg.IndexOf(DEV_CMD_PRESET_SAVE) >= 0)
                    {
                        // The device's acknowledgement of a save is passed straight to the
                        // PresetSaved callback.
                        PresetSaved();
                    }
                    else if (msg.IndexOf(DEV_CMD_PRESET_LOAD) >= 0)
                    {
                        // After loading a preset, the device state is re-read by queueing queries
                        // for phantom, arm and LEDs. The query set is chosen by model, and C303D
                        // gets none of the LED queries.
                        EnQueue(DEV_CMD_QUERY);

                        // These are separate queue entries, so they go out one by one as each
                        // reply unlocks the queue. Each carries channel 0 and so takes the
                        // all-channel branches above.
                        EnQueue(DEV_CMD_GET_ARM_C);
                        // MKI reads state through the CH32 family and MKII through TS and RGB.
                        // Other types only get the phantom and arm queries.
                        if (deviceType == DeviceTypes.CDT100mki)
                        {
                            EnQueue(DEV_CMD_GET_CH32 + DEV_CMD_SEPERATOR + 0);
                            EnQueue(DEV_CMD_GET_CH32_B + DEV_CMD_SEPERATOR + 0);
                        }
                        else if (deviceType == DeviceTypes.CDT100mkii)
                        {
                            EnQueue(DEV_CMD_GET_TS + DEV_CMD_SEPERATOR + 0);
                            EnQueue(DEV_CMD_GET_RGB + DEV_CMD_SEPERATOR + 0);
                        }
                    }
                }

                // Checked outside the ACK block, so status reports are parsed whether or not they
                // contain ACK.
                if (msg.IndexOf(DEV_CMD_INPUT_STATUS) >= 0)
                {
                    if (deviceType == DeviceTypes.CDT100mki)
                    {
                        // Assumes the report starts with the prefix. For example, "BSTATUS B2=1"
                        // becomes "2=1" after this cut.
                        int index = DEV_CMD_INPUT_STATUS.Length;
                        msg.Delete(0, index);

                        // MKI input status uses a single-digit channel right after the prefix,
                        // with channel 0 meaning all.
                        ushort ch = ushort.Parse(msg.Substring(0, 1));
                        int indexState = msg.IndexOf("=");
                        msg.Delete(0, indexState + 1);

                        // One digit after "=" gives the state. For example, "2=1" sets input
                        // channel 2 on.
                        switch (ushort.Parse(msg.Substring(0, 1)))
                        {
                            case STATE_ON:
                                if (ch == 0)
                                    myState.SetInputCH32StateOnAll();

                                if (ch > 0 && ch <= MAX_CHANNELS)
                                    myState.SetInputCH32StateOn(ch);

                                break;

                            case STATE_OFF:
                                if (ch == 0)
                                    myState.SetInputCH32StateOffAll();

                                if (ch > 0 && ch <= MAX_CHANNELS)
                                    myState.SetInputCH32StateOff(ch);

                                break;
                        }
                    }
                    else if (deviceType == DeviceTypes.CDT100mkii)
                    {
                        // The button id is the text between the prefix and "="; for example,
                        // "BSTATUS B5=1" gives 5.
                        ushort idCh = ushort.Parse(StringUtil.getBoundString(msg.ToString(), DEV_CMD_INPUT_STATUS, "="));
                        int indexState = msg.IndexOf("=");
                        msg.Delete(0, indexState + 1);

                        switch (ushort.Parse(msg.Substring(0, 1)))
                        {
                            case STATE_ON:
                                if (idCh == 0)
                                    myState.SetInputCH32StateOnAll();
                                else
                                {
                                    // MKII numbers its buttons consecutively, three per channel.
                                    // For example, id 5 gives channel ((5-1)/3)+1 = 2 and button
                                    // ((5-1)%3)+1 = 2.
                                    int ch = ((idCh - 1) / 3) + 1;
                                    // Button numbers cycle 1, 2, 3 within each channel.
                                    int sc = ((idCh - 1) % 3) + 1;

                                    if (ch > 0 && ch <= MAX_CHANNELS)
                                        if (sc > 0 && sc <= 3)
                                            myState.SetInputTSStateOn((ushort)sc, (ushort)ch);
                                }

                                break;

                            case STATE_OFF:
                                if (idCh == 0)
                                    myState.SetInputCH32StateOffAll();
                                else
                                {
                                    // Same mapping as the ON case. For example, id 12 gives
                                    // channel 4 and button 3.
                                    int ch = ((idCh - 1) / 3) + 1;
                                    int sc = ((idCh - 1) % 3) + 1;

                                    if (ch > 0 && ch <= MAX_CHANNELS)
                                        if (sc > 0 && sc <= 3)
                                            myState.SetInputTSStateOff((ushort)sc, (ushort)ch);
                                }
                                break;
                        }
                    }
                }
            }
            catch(Exception e)
            {
                SendTrace(string.Format("ElteLor.ParseResponse.Exception[{0}]", e.Message));
            }
        }

        /// <summary>
        /// Reads one channel's block from a GCH32 reply and sets that channel's red and green
        /// on/off state. Errors are traced and leave the channel unchanged.
        /// </summary>
        void ParseGetCH32Channel(ushort channel, ByteBuffer msg)
        {
            try
            {
                int index_red = msg.IndexOf(DEV_CMD_LED_RED) + DEV_CMD_LED_RED.Length;
                int index_green = msg.IndexOf(DEV_CMD_LED_GREEN) + DEV_CMD_LED_GREEN.Length;
                int index_input = msg.IndexOf(DEV_CMD_INPUT_CH32) + DEV_CMD_INPUT_CH32.Length;

                // Each LED value is a single digit right after its marker. The input values are
                // parsed as well, so a missing or bad field throws and the whole channel is
                // skipped.
                int red = int.Parse(msg.Substring(index_red, 1));
                int green = int.Parse(msg.Substring(index_green, 1));
                int input = int.Parse(msg.Substring(index_input, 1));

                // Each switch sets state only for the digits 0 and 1; other digits leave it
                // unchanged.
                switch (red)
                {
                    case STATE_ON:
                        myState.SetLedRedStateOn(channel);
                        break;

                    case STATE_OFF:
                        myState.SetLedRedStateOff(channel);
                        break;
                }

                switch (green)
                {
                    case STATE_ON:
                        myState.SetLedGreenStateOn(channel);
                        break;

                    case STATE_OFF:
                        myState.SetLedGreenStateOff(channel);
                        break;
                }
            }
            catch(Exception e)
            {
                SendTrace(string.Format("ElteLor.ParseGetCH32Channel.Exception[{0}]", e.Message));
            }
        }

        /// <summary>
        /// Reads one channel's red and green brightness from a GCH32B block and stores each level
        /// that lands in 1–10.
        /// </summary>
        void ParseGetCH32BChannel(ushort channel, ByteBuffer msg)
        {
            try
            {
                int index_red = msg.IndexOf(DEV_CMD_LED_RED) + DEV_CMD_LED_RED.Length;
                int index_green = msg.IndexOf(DEV_CMD_LED_GREEN) + DEV_CMD_LED_GREEN.Length;
                int index_space = msg.IndexOf(DEV_CMD_SEPERATOR);
                int index_end = msg.Length();

                // Red runs up to the first space and green runs to the end. The raw values are
                // scaled down by MULTIPLIER_MKI, and only levels 1–10 are stored.
                int i_red = int.Parse(msg.Substring(index_red, index_space - index_red));
                int brightness_red = i_red / MULTIPLIER_MKI;
                int i_green = int.Parse(msg.Substring(index_green, index_end - index_green));
                int brightness_green = i_green / MULTIPLIER_MKI;

                // Red and green are checked separately, so one can be stored while the other is
                // rejected.
                if (brightness_red >= MIN_BRIGHTNESS_MKI && brightness_red <= MAX_BRIGHTNESS_MKI)
                    myState.SetLedRedStateBright(channel, (ushort)brightness_red);

                if (brightness_green >= MIN_BRIGHTNESS_MKI && brightness_green <= MAX_BRIGHTNESS_MKI)
                    myState.SetLedGreenStateBright(channel, (ushort)brightness_green);
            }
            catch(Exception e)
            {
                SendTrace(string.Format("ElteLor.ParseGetCH32BChannel.Exception[{0}]", e.Message));
            }
        }

        /// <summary>
        /// Reads one channel's on/off state for red, green and blue from a GTS block.
        /// </summary>
        void ParseGetTSChannel(ushort channel, ByteBuffer msg)
        {
            try
            {
                int index_red = msg.IndexOf(DEV_CMD_LED_RED) + DEV_CMD_LED_RED.Length;
                int index_green = msg.IndexOf(DEV_CMD_LED_GREEN) + DEV_CMD_LED_GREEN.Length;
                int index_blue = msg.IndexOf(DEV_CMD_LED_BLUE) + DEV_CMD_LED_BLUE.Length;
                int index_input_1 = msg.IndexOf(DEV_CMD_INPUT_TS_1) + DEV_CMD_INPUT_TS_1.Length;
                int index_input_2 = msg.IndexOf(DEV_CMD_INPUT_TS_2) + DEV_CMD_INPUT_TS_2.Length;
                int index_input_3 = msg.IndexOf(DEV_CMD_INPUT_TS_3) + DEV_CMD_INPUT_TS_3.Length;

                int red = int.Parse(msg.Substring(index_red, 1));
                int green = int.Parse(msg.Substring(index_green, 1));
                int blue = int.Parse(msg.Substring(index_blue, 1));
                // The three inputs are parsed but not stored. A missing input field still throws
                // and aborts the update for this channel.
                int input_1 = int.Parse(msg.Substring(index_input_1, 1));
                int input_2 = int.Parse(msg.Substring(index_input_2, 1));
                int input_3 = int.Parse(msg.Substring(index_input_3, 1));

                switch (red)
                {
                    case STATE_ON:
                        myState.SetLedRedStateOn(channel);
                        break;

                    case STATE_OFF:
                        myState.SetLedRedStateOff(channel);
                        break;
                }

                switch (green)
                {
                    case STATE_ON:
                        myState.SetLedGreenStateOn(channel);
                        break;

                    case STATE_OFF:
                        myState.SetLedGreenStateOff(channel);
                        break;
                }

                switch (blue)
                {
                    case STATE_ON:
                        myState.SetLedBlueStateOn(channel);
                        break;

                    case STATE_OFF:
                        myState.SetLedBlueStateOff(channel);
                        break;
                }
            }
            catch(Exception e)
            {
                SendTrace(string.Format("ElteLor.ParseGetTSChannel.Exception[{0}]", e.Message));
            }
        }

        /// <summary>
        /// Reads one channel's raw 0–255 red, green and blue from a GRGB block and stores all three
        /// only if every value is in range.
        /// </summary>
        void ParseGetRGBChannel(ushort channel, ByteBuffer msg)
        {
            try
            {
                // The channel token is dropped first, then three space-separated values are read:
                // red, green, blue.
                int index = msg.IndexOf(DEV_CMD_SEPERATOR) + 1;
                // For example, a block "CH2 255 0 128" becomes "255 0 128", which is read as red
                // 255, green 0 and blue 128.
                msg.Delete(0, index);
                int red = int.Parse(msg.Substring(0, msg.IndexOf(DEV_CMD_SEPERATOR)));
                msg.Delete(0, msg.IndexOf(DEV_CMD_SEPERATOR) + 1);
                int green = int.Parse(msg.Substring(0, msg.IndexOf(DEV_CMD_SEPERATOR)));
                msg.Delete(0, msg.IndexOf(DEV_CMD_SEPERATOR) + 1);
                int blue = int.Parse(msg.ToString());

                if ((red >= MIN_BRIGHTNESS_MKII && red <= MAX_BRIGHTNESS_MKII) &&
                    (green >= MIN_BRIGHTNESS_MKII && green <= MAX_BRIGHTNESS_MKII) &&
                    (blue >= MIN_BRIGHTNESS_MKII && blue <= MAX_BRIGHTNESS_MKII))
                {
                    // The loop in ParseResponse only passes channels 1–4, so the channel-0 branch
                    // runs only if another caller passes 0.
                    if (channel == 0)
                    {
                        myState.SetLedRedStateBrightAll((ushort)red);
                        myState.SetLedGreenStateBrightAll((ushort)green);
                        myState.SetLedBlueStateBrightAll((ushort)blue);
                    }

                    if (channel > 0 && channel <= MAX_CHANNELS)
                    {
                        myState.SetLedRedStateBright(channel, (ushort)red);
                        myState.SetLedGreenStateBright(channel, (ushort)green);
                        myState.SetLedBlueStateBright(channel, (ushort)blue);
                    }
                }
            }
            catch(Exception e)
            {
                SendTrace(string.Format("ElteLor.ParseGetRGBChannel.Exception[{0}]", e.Message));
            }
        }

        /// <summary>
        /// Reads one channel's three brightness values from a GTSB block, using the same token
        /// layout as the RGB parser.
        /// </summary>
        void ParseGetTSBChannel(ushort channel, ByteBuffer msg)
        {
            try
            {
                // For example, "CH1 70 30 100" gives 7, 3 and 10 after the division, and all three
                // are stored.
                int index = msg.IndexOf(DEV_CMD_SEPERATOR) + 1;
                msg.Delete(0, index);
                int r = int.Parse(msg.Substring(0, msg.IndexOf(DEV_CMD_SEPERATOR)));
                // The TSB values use the MKI scaling: each is divided by 10 and must land in 1–10,
                // or none of the three is stored.
                int red = r / MULTIPLIER_MKI;
                msg.Delete(0, msg.IndexOf(DEV_CMD_SEPERATOR) + 1);
                int g = int.Parse(msg.Substring(0, msg.IndexOf(DEV_CMD_SEPERATOR)));
                int green = g / MULTIPLIER_MKI;
                msg.Delete(0, msg.IndexOf(DEV_CMD_SEPERATOR) + 1);
                int b = int.Parse(msg.ToString());
                int blue = b / MULTIPLIER_MKI;

                if ((red >= MIN_BRIGHTNESS_MKI && red <= MAX_BRIGHTNESS_MKI) &&
                    (green >= MIN_BRIGHTNESS_MKI && green <= MAX_BRIGHTNESS_MKI) &&
                    (blue >= MIN_BRIGHTNESS_MKI && blue <= MAX_BRIGHTNESS_MKI))
                {
                    if (channel == 0)
                    {
                        myState.SetLedRedStateBrightAll((ushort)red);
                        myState.SetLedGreenStateBrightAll((ushort)green);
                        myState.SetLedBlueStateBrightAll((ushort)blue);
                    }

                    if (channel > 0 && channel <= MAX_CHANNELS)
                    {
                        myState.SetLedRedStateBright(channel, (ushort)red);
                        myState.SetLedGreenStateBright(channel, (ushort)green);
                        myState.SetLedBlueStateBright(channel, (ushort)blue);
                    }
                }
            }
            catch(Exception e)
            {
                SendTrace(string.Format("ElteLor.ParseGetTSBChannel.Exception[{0}]", e.Message));
            }
        }

        /// <summary>
        /// Called by ResetData and by GoodResponse for replies that did not answer a heartbeat.
        /// With no UpdateFB callback set, nothing is sent.
        /// </summary>
        public void DoUpdateFB() 
        {
            try
            {
                // A shallow copy of the state is handed to the callback, so later parsing does not
                // alter a snapshot already delivered.
                if (UpdateFB != null)
                    UpdateFB(myState.ShallowCopy());
            }
            catch(Exception e)
            {
                SendTrace(string.Format("ElteLor.DoUpdateFB.Exception[{0}]", e.Message));
            }
        }
    }
}
