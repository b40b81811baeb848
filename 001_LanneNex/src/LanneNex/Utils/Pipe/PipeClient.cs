using System;
using System.Diagnostics;
using System.IO.Pipes;
using System.Threading;
using LanneNex.Utils.Pipe.PipeServer;

namespace LanneNex.Utils.Pipe.PipeClient
{
    /// <summary>
    /// Named pipe client of PipeServer.Server. Every message sent is prefixed with this process's
    /// id, which the server keeps as the requesting client's name.
    /// </summary>
    public class Client
    {
        public delegate void MessageReceivedHandler(string message);
        public event MessageReceivedHandler MessageReceived;

        public string PipeName { get; set; }
        public bool Connected { get; private set; }

        private NamedPipeClientStream stream;

        /// <summary>
        /// Tries for one second to reach the server; Connected tells whether it did.
        /// </summary>
        public void Connect()
        {
            try
            {
                this.stream = new NamedPipeClientStream(".", Protocol.ShortName(this.PipeName), PipeDirection.InOut, PipeOptions.Asynchronous);
                this.stream.Connect(1000);
                this.Connected = true;
                Thread read = new Thread(this.Read);
                read.IsBackground = true;
                read.Start();
            }
            catch (Exception)
            {
                if (this.stream != null) this.stream.Dispose();
                this.Connected = false;
            }
        }

        private void Read()
        {
            string message;
            while ((message = Protocol.Read(this.stream)) != null)
            {
                if (this.MessageReceived != null)
                    this.MessageReceived(message);
            }
            this.Connected = false;
        }

        /// <summary>
        /// Throws when the server has gone.
        /// </summary>
        public void SendMessage(string message)
        {
            lock (this)
                Protocol.Write(this.stream, Process.GetCurrentProcess().Id + ":::" + message);
        }
    }
}
