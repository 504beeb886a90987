/*
 * Serves one connection at a time on a background thread. It replies 220 on connect, 354 to DATA,
 * 250 to each other command and after each message, and 221 to QUIT. Each message is collected as
 * the lines up to a lone dot. Dispose stops the listener, and the exception that follows ends the
 * loop.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace SalesManagement.Tests
{
    /// <summary>
    /// A small SMTP server on loopback for the email tests: it accepts every command and keeps
    /// the data of each message it receives.
    /// </summary>
    public sealed class SmtpListener : IDisposable
    {
        /// <summary>
        /// Port 0 lets the system pick a free port, which Port reads after Start.
        /// </summary>
        private readonly TcpListener _listener = new TcpListener(IPAddress.Loopback, 0);
        public List<string> Messages { get; } = new List<string>();
        public int Port => ((IPEndPoint)_listener.LocalEndpoint).Port;

        public SmtpListener()
        {
            _listener.Start();
            // A background thread, so it never keeps the test process alive.
            new Thread(Serve) { IsBackground = true }.Start();
        }

        private void Serve()
        {
            try
            {
                while (true)
                {
                    using var client = _listener.AcceptTcpClient();
                    using var stream = client.GetStream();
                    var reader = new StreamReader(stream, Encoding.ASCII);
                    var writer = new StreamWriter(stream, Encoding.ASCII) { NewLine = "\r\n", AutoFlush = true };
                    writer.WriteLine("220 test");
                    // Reads commands until QUIT or until the client closes the connection.
                    for (string line; (line = reader.ReadLine()) != null && !line.StartsWith("QUIT", StringComparison.OrdinalIgnoreCase);)
                    {
                        if (line.StartsWith("DATA", StringComparison.OrdinalIgnoreCase))
                        {
                            writer.WriteLine("354 go on");
                            var data = new StringBuilder();
                            while ((line = reader.ReadLine()) != ".")
                                data.AppendLine(line);
                            // The test thread reads Messages, so additions take the list's lock,
                            // and readers on other threads take the same lock.
                            lock (Messages) Messages.Add(data.ToString());
                        }
                        writer.WriteLine("250 ok");
                    }
                    writer.WriteLine("221 bye");
                }
            }
            catch (Exception ex) when (ex is SocketException || ex is ObjectDisposedException || ex is IOException)
            {
                // The listener was stopped.
            }
        }

        /// <summary>
        /// Stopping makes the blocked AcceptTcpClient throw, which Serve catches and ends on.
        /// </summary>
        public void Dispose() => _listener.Stop();
    }
}
