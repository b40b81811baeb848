using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Pipes;
using System.Text;
using System.Threading;

namespace LanneNex.Utils.Pipe.PipeServer
{
    /// <summary>
    /// Named pipe server: accepts any number of clients on PipeName and exchanges text messages
    /// with them. Every message sent is prefixed with the sender ("S:::"), so receivers read
    /// "sender:::action:::payload".
    /// </summary>
    public class Server
    {
        public delegate void MessageReceivedHandler(Client client, string message);
        public event MessageReceivedHandler MessageReceived;

        public string PipeName { get; set; }
        public bool Running { get; private set; }

        private readonly List<Client> clients = new List<Client>();

        /// <summary>
        /// Starts listening. Running is set once the listening thread is started.
        /// </summary>
        public void Start()
        {
            Thread listen = new Thread(this.ListenForClients);
            listen.IsBackground = true;
            listen.Start();
            this.Running = true;
        }

        private void ListenForClients()
        {
            while (this.Running)
            {
                NamedPipeServerStream stream = null;
                try
                {
                    stream = new NamedPipeServerStream(Protocol.ShortName(this.PipeName), PipeDirection.InOut,
                        NamedPipeServerStream.MaxAllowedServerInstances, PipeTransmissionMode.Byte, PipeOptions.Asynchronous);
                    stream.WaitForConnection();
                }
                catch (Exception ex)
                {
                    if (stream != null) stream.Dispose();
                    CSharpAPI5.Utils.Utilities.Exc(ex);
                    this.Running = false;
                    return;
                }

                Client client = new Client(stream);
                lock (this.clients)
                    this.clients.Add(client);
                Thread read = new Thread(() => this.Read(client));
                read.IsBackground = true;
                read.Start();
            }
        }

        private void Read(Client client)
        {
            string message;
            while ((message = Protocol.Read(client.Stream)) != null)
            {
                if (this.MessageReceived != null)
                    this.MessageReceived(client, message);
            }
            this.Remove(client);
        }

        private void Remove(Client client)
        {
            lock (this.clients)
                this.clients.Remove(client);
            client.Stream.Dispose();
        }

        /// <summary>
        /// Sends the message to every connected client; clients that are gone are dropped.
        /// </summary>
        public void SendMessage(string message)
        {
            Client[] all;
            lock (this.clients)
                all = this.clients.ToArray();
            foreach (Client client in all)
            {
                try
                {
                    client.Send("S:::" + message);
                }
                catch (IOException)
                {
                    this.Remove(client);
                }
                catch (ObjectDisposedException)
                {
                    this.Remove(client);
                }
            }
        }

        /// <summary>
        /// One connected client.
        /// </summary>
        public class Client
        {
            internal NamedPipeServerStream Stream { get; private set; }

            internal Client(NamedPipeServerStream stream)
            {
                this.Stream = stream;
            }

            internal void Send(string message)
            {
                lock (this)
                    Protocol.Write(this.Stream, message);
            }
        }
    }

    /// <summary>
    /// Framing shared by server and client: a 4-byte length, then the UTF-8 text.
    /// </summary>
    internal static class Protocol
    {
        /// <summary>
        /// System.IO.Pipes takes the bare name, so the "\\.\pipe\" part of a Win32 pipe path is
        /// dropped (under Mono the pipe is then a Unix socket named after it in the temp folder).
        /// </summary>
        internal static string ShortName(string pipeName)
        {
            return pipeName.Substring(pipeName.LastIndexOf('\\') + 1);
        }

        internal static void Write(Stream stream, string message)
        {
            byte[] data = Encoding.UTF8.GetBytes(message);
            byte[] frame = new byte[4 + data.Length];
            BitConverter.GetBytes(data.Length).CopyTo(frame, 0);
            data.CopyTo(frame, 4);
            stream.Write(frame, 0, frame.Length);
            stream.Flush();
        }

        /// <summary>
        /// Reads one message; null when the other side has gone.
        /// </summary>
        internal static string Read(Stream stream)
        {
            try
            {
                byte[] head = ReadExactly(stream, 4);
                if (head == null) return null;
                byte[] data = ReadExactly(stream, BitConverter.ToInt32(head, 0));
                return data == null ? null : Encoding.UTF8.GetString(data);
            }
            catch (IOException)
            {
                return null;
            }
            catch (ObjectDisposedException)
            {
                return null;
            }
        }

        private static byte[] ReadExactly(Stream stream, int count)
        {
            byte[] buffer = new byte[count];
            int done = 0;
            while (done < count)
            {
                int n = stream.Read(buffer, done, count - done);
                if (n <= 0) return null;
                done += n;
            }
            return buffer;
        }
    }
}
