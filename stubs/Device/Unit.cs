// Stand-in for the unit (CDT100 MKI, CDT100 MKII or C303D), which is not on this machine. It holds
// the unit's state and answers each command the driver sends over UDP with the reply the driver's
// parser reads (../shared/gaps.md gives them), built from that state; it sends a line given to it
// to the address the last SASIP named, as a message from the unit.
using System;
using System.Net;
using System.Net.Sockets;
using System.Text;

namespace Device
{
    public class Unit
    {
        private const string REPLY_END = "\r\0";
        private const int RED = 0, GREEN = 1, BLUE = 2;

        /// <summary>
        /// One channel: on/off and level per colour (red, green, blue), phantom power and the
        /// three button inputs.
        /// </summary>
        private class Channel
        {
            public int[] On = new int[3];
            public int[] Level = { 100, 100, 100 };
            public int Phantom;
            public int[] Button = new int[3];

            public Channel Copy()
            {
                Channel copy = (Channel)MemberwiseClone();
                copy.On = (int[])On.Clone();
                copy.Level = (int[])Level.Clone();
                copy.Button = (int[])Button.Clone();
                return copy;
            }
        }

        private Channel[] myChannels = { new Channel(), new Channel(), new Channel(), new Channel() };
        private Channel[] mySaved;
        private int myArm, mySavedArm;
        private int myMode;
        private string mySwitchAddress;
        private IPEndPoint myAddress;
        private IPEndPoint myAsyncTarget;
        private Socket mySocket;

        /// <summary>
        /// Each command as received, without its carriage return.
        /// </summary>
        public event Action<string> CommandReceived;

        public Unit(string address, int port, string switchAddress)
        {
            myAddress = new IPEndPoint(IPAddress.Parse(address), port);
            mySwitchAddress = switchAddress;
            mySaved = CopyChannels();
        }

        /// <summary>
        /// The bound port, once started; port 0 takes a free one, which later starts keep.
        /// </summary>
        public int GetPort()
        {
            return myAddress.Port;
        }

        public void Start()
        {
            mySocket = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);
            mySocket.Bind(myAddress);
            myAddress = (IPEndPoint)mySocket.LocalEndPoint;
            Receive(mySocket);
        }

        public void Stop()
        {
            mySocket.Close();
        }

        private async void Receive(Socket socket)
        {
            byte[] buffer = new byte[10000];
            try
            {
                while (true)
                {
                    SocketReceiveFromResult result = await socket.ReceiveFromAsync(new ArraySegment<byte>(buffer), SocketFlags.None, new IPEndPoint(IPAddress.Any, 0));
                    foreach (string command in Encoding.Latin1.GetString(buffer, 0, result.ReceivedBytes).Split('\r', StringSplitOptions.RemoveEmptyEntries))
                    {
                        CommandReceived?.Invoke(command);
                        Send(socket, Answer(command), (IPEndPoint)result.RemoteEndPoint);
                    }
                }
            }
            catch (Exception e) when (e is SocketException || e is ObjectDisposedException)
            {
                // Stopped.
            }
        }

        private static void Send(Socket socket, string message, IPEndPoint target)
        {
            byte[] bytes = Encoding.Latin1.GetBytes(message + REPLY_END);
            socket.SendTo(bytes, target);
        }

        /// <summary>
        /// Sends a message from the unit, such as BSTATUS B2=1, to the address the last SASIP
        /// named; a button status also changes the button state.
        /// </summary>
        public void SendMessage(string message)
        {
            if (myAsyncTarget == null)
                throw new InvalidOperationException("No SASIP has named an address yet");
            string[] status = message.StartsWith("BSTATUS B") ? message.Substring(9).Split('=') : new string[0];
            int id, state;
            if (status.Length == 2 && int.TryParse(status[0], out id) && int.TryParse(status[1], out state))
            {
                // MKII counts buttons three to a channel; MKI sends the channel, 0 for all.
                if (myMode == 2 && id >= 1 && id <= 12)
                    myChannels[(id - 1) / 3].Button[(id - 1) % 3] = state;
                else if (myMode != 2 && id >= 0 && id <= 4)
                    foreach (Channel channel in Select(id))
                        channel.Button[0] = state;
            }
            Send(mySocket, message, myAsyncTarget);
        }

        private Channel[] CopyChannels()
        {
            return Array.ConvertAll(myChannels, channel => channel.Copy());
        }

        /// <summary>
        /// Channel 0 is all four.
        /// </summary>
        private Channel[] Select(int channel)
        {
            return (channel == 0) ? myChannels : new[] { myChannels[channel - 1] };
        }

        private string Answer(string command)
        {
            string[] words = command.Split(' ');
            int channel = -1;
            bool hasChannel = words.Length > 1 && int.TryParse(words[1], out channel) && channel >= 0 && channel <= 4;
            string reply = null;

            switch (words[0])
            {
                case "VERSION":
                    reply = (words.Length == 1) ? "ACK VERSION 1.0" : null;
                    break;
                case "SMKMD":
                    if (words.Length == 2 && (words[1] == "1" || words[1] == "2"))
                    {
                        myMode = int.Parse(words[1]);
                        reply = "ACK " + command;
                    }
                    break;
                case "GAS":
                    reply = "ACK GAS " + mySwitchAddress;
                    break;
                case "QUERY":
                    reply = "ACK QUERY";
                    for (int i = 0; i < 4; i++)
                        reply += string.Format(" PP{0}={1}", i + 1, (myChannels[i].Phantom == 1) ? "ON" : "OFF");
                    reply += " ID=" + mySwitchAddress;
                    break;
                case "PP":
                    if (hasChannel && words.Length == 3 && IsState(words[2]))
                    {
                        foreach (Channel c in Select(channel))
                            c.Phantom = int.Parse(words[2]);
                        reply = "ACK " + command;
                    }
                    break;
                case "SARMC":
                    if (words.Length == 2 && IsState(words[1]))
                    {
                        myArm = int.Parse(words[1]);
                        reply = "ACK " + command;
                    }
                    break;
                case "GARMC":
                    reply = "ACK GARMC " + myArm;
                    break;
                case "SCH32":
                case "STS":
                    reply = SetColour(command, words, channel, hasChannel, words[0] == "STS" ? 3 : 2, false);
                    break;
                case "SCH32B":
                case "STSB":
                    reply = SetColour(command, words, channel, hasChannel, words[0] == "STSB" ? 3 : 2, true);
                    break;
                case "SRGB":
                    int red, green, blue;
                    if (hasChannel && words.Length == 5 && IsLevel(words[2], out red) && IsLevel(words[3], out green) && IsLevel(words[4], out blue))
                    {
                        foreach (Channel c in Select(channel))
                            c.Level = new[] { red, green, blue };
                        reply = "ACK " + command;
                    }
                    break;
                case "GCH32":
                case "GCH32B":
                case "GTS":
                case "GTSB":
                case "GRGB":
                    if (hasChannel && words.Length == 2)
                    {
                        reply = "ACK " + command;
                        for (int i = (channel == 0) ? 1 : channel; i <= ((channel == 0) ? 4 : channel); i++)
                            reply += " " + Report(words[0], i, myChannels[i - 1]);
                    }
                    break;
                case "SAVE":
                    if (command == "SAVE 0")
                    {
                        mySaved = CopyChannels();
                        mySavedArm = myArm;
                        reply = "ACK " + command;
                    }
                    break;
                case "LOAD":
                    if (command == "LOAD 0")
                    {
                        myChannels = Array.ConvertAll(mySaved, c => c.Copy());
                        myArm = mySavedArm;
                        reply = "ACK " + command;
                    }
                    break;
                case "SASIP":
                    string[] target = (words.Length == 2) ? words[1].Split(':') : new string[0];
                    IPAddress address;
                    ushort port;
                    if (target.Length == 2 && IPAddress.TryParse(target[0], out address) && ushort.TryParse(target[1], out port))
                    {
                        myAsyncTarget = new IPEndPoint(address, port);
                        reply = "ACK " + command;
                    }
                    break;
            }
            return (reply != null) ? reply : "NACK " + command;
        }

        /// <summary>
        /// SCH32/STS c X=s set a colour on or off, SCH32B/STSB c X=v its level; X is R, G or (with
        /// STS and STSB) B.
        /// </summary>
        private string SetColour(string command, string[] words, int channel, bool hasChannel, int colours, bool isLevel)
        {
            if (!hasChannel || words.Length != 3 || words[2].Length < 3 || words[2][1] != '=')
                return null;
            int colour = "RGB".IndexOf(words[2][0]);
            string value = words[2].Substring(2);
            int level;
            if (colour < 0 || colour >= colours || !(isLevel ? IsLevel(value, out level) : IsState(value)))
                return null;
            foreach (Channel c in Select(channel))
            {
                if (isLevel)
                    c.Level[colour] = int.Parse(value);
                else
                    c.On[colour] = int.Parse(value);
            }
            return "ACK " + command;
        }

        /// <summary>
        /// One channel's part of a get reply. GRGB on a C303D, which no SMKMD has set to a mode,
        /// answers the 1-10 levels.
        /// </summary>
        private string Report(string get, int number, Channel c)
        {
            switch (get)
            {
                case "GCH32":
                    return string.Format("CH{0}R={1} G={2} SC={3}", number, c.On[RED], c.On[GREEN], c.Button[0]);
                case "GCH32B":
                    return string.Format("CH{0}R={1} G={2}", number, c.Level[RED], c.Level[GREEN]);
                case "GTS":
                    return string.Format("CH{0}R={1} G={2} B={3} SC1={4} SC2={5} SC3={6}", number, c.On[RED], c.On[GREEN], c.On[BLUE], c.Button[0], c.Button[1], c.Button[2]);
                default:
                    int divisor = (get == "GRGB" && myMode == 0) ? 10 : 1;
                    return string.Format("CH{0} {1} {2} {3}", number, c.Level[RED] / divisor, c.Level[GREEN] / divisor, c.Level[BLUE] / divisor);
            }
        }

        private static bool IsState(string value)
        {
            return value == "0" || value == "1";
        }

        private static bool IsLevel(string value, out int level)
        {
            return int.TryParse(value, out level) && level >= 0 && level <= 255;
        }
    }
}
