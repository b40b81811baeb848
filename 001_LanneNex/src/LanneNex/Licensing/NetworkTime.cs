using System;
using System.Net;
using System.Net.Sockets;

namespace LanneNex.Licensing
{
    /// <summary>
    /// Reads the time from an NTP server (SNTP over UDP port 123), so a licence's expiry is not
    /// judged by the PC clock. Throws when the server does not answer within the timeout.
    /// </summary>
    public class NetworkTime
    {
        public string Server { get; set; } = "time.windows.com";

        public DateTime GetDateTime(bool utc)
        {
            byte[] data = new byte[48];
            data[0] = 0x1B; // version 3, client mode
            using (Socket socket = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp))
            {
                socket.ReceiveTimeout = 3000;
                socket.Connect(new IPEndPoint(Array.Find(Dns.GetHostAddresses(Server), a => a.AddressFamily == AddressFamily.InterNetwork), 123));
                socket.Send(data);
                socket.Receive(data);
            }
            // Transmit timestamp: seconds and fraction since 1900-01-01, big-endian.
            ulong seconds = (ulong)data[40] << 24 | (ulong)data[41] << 16 | (ulong)data[42] << 8 | data[43];
            ulong fraction = (ulong)data[44] << 24 | (ulong)data[45] << 16 | (ulong)data[46] << 8 | data[47];
            DateTime time = new DateTime(1900, 1, 1, 0, 0, 0, DateTimeKind.Utc).AddMilliseconds(seconds * 1000 + fraction * 1000 / 0x100000000L);
            return utc ? time : time.ToLocalTime();
        }
    }
}
