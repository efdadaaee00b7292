using System;
using System.Net;
using System.Net.Sockets;
using System.Text;

namespace Tests
{
    /// <summary>
    /// A bare UDP socket in the unit's place, so a test decides each reply and its timing.
    /// </summary>
    public class Peer : IDisposable
    {
        public const string END = "\r\0";

        private UdpClient myClient = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0));
        private IPEndPoint myDriver;

        public int GetPort()
        {
            return ((IPEndPoint)myClient.Client.LocalEndPoint).Port;
        }

        /// <summary>
        /// The next command the driver sends, without its carriage return; null if none comes.
        /// </summary>
        public string Receive(int ms = Rig.WAIT_MS)
        {
            myClient.Client.ReceiveTimeout = ms;
            try
            {
                IPEndPoint from = null;
                byte[] data = myClient.Receive(ref from);
                myDriver = from;
                return Encoding.Latin1.GetString(data).TrimEnd('\r');
            }
            catch (SocketException)
            {
                return null;
            }
        }

        public void Reply(string text)
        {
            byte[] data = Encoding.Latin1.GetBytes(text);
            myClient.Send(data, data.Length, myDriver);
        }

        public void Dispose()
        {
            myClient.Close();
        }
    }
}
