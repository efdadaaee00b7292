// Stand-in for the control system's runtime, namespace Crestron.SimplSharp.CrestronSockets: the
// UDP server the driver talks through, on a real UDP socket.
using System;
using System.Net;
using System.Net.Sockets;

namespace Crestron.SimplSharp.CrestronSockets
{
    public delegate void UDPServerReceiveCallback(UDPServer server, int numberOfBytesReceived);

    /// <summary>
    /// One UDP socket bound to localPort on the adapter's address, sending to one remote address
    /// and port, and receiving from any.
    /// </summary>
    public class UDPServer
    {
        private Socket mySocket;
        private IPEndPoint myRemote;
        private int myLocalPort;
        private EthernetAdapterType myAdapter;
        private UDPServerReceiveCallback myCallback;

        public byte[] IncomingDataBuffer { get; private set; }

        public UDPServer(string remoteAddress, int localPort, int bufferSize, EthernetAdapterType adapter, int remotePort)
        {
            myRemote = new IPEndPoint(IPAddress.Parse(remoteAddress), remotePort);
            myLocalPort = localPort;
            myAdapter = adapter;
            IncomingDataBuffer = new byte[bufferSize];
        }

        public void EnableUDPServer()
        {
            short id = CrestronEthernetHelper.GetAdapterdIdForSpecifiedAdapterType(myAdapter);
            string address = CrestronEthernetHelper.GetEthernetParameter(CrestronEthernetHelper.ETHERNET_PARAMETER_TO_GET.IpAddress, id);

            mySocket = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);
            mySocket.Bind(new IPEndPoint(IPAddress.Parse(address), myLocalPort));
        }

        /// <summary>
        /// Closes the socket: a receive still pending ends without a callback, and the port is free.
        /// </summary>
        public void DisableUDPServer()
        {
            Socket socket = mySocket;
            mySocket = null;
            if (socket != null)
                socket.Close();
        }

        /// <summary>
        /// The next datagram goes into IncomingDataBuffer, then the callback runs with its length.
        /// A call while a receive is pending only replaces the callback.
        /// </summary>
        public void ReceiveDataAsync(UDPServerReceiveCallback callback)
        {
            Socket socket = mySocket;
            if (socket == null)
                return;

            bool pending;
            lock (this)
            {
                pending = (myCallback != null);
                myCallback = callback;
            }
            if (!pending)
                socket.ReceiveFromAsync(new ArraySegment<byte>(IncomingDataBuffer), SocketFlags.None, new IPEndPoint(IPAddress.Any, 0))
                    .ContinueWith(task => Received(socket, task.IsCompletedSuccessfully ? task.Result.ReceivedBytes : -1));
        }

        private void Received(Socket socket, int count)
        {
            UDPServerReceiveCallback callback;
            lock (this)
            {
                callback = myCallback;
                myCallback = null;
            }
            if (count >= 0 && socket == mySocket)
                callback(this, count);
        }

        public void SendData(byte[] data, int count)
        {
            mySocket.SendTo(data, 0, count, SocketFlags.None, myRemote);
        }
    }
}
