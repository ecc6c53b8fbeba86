using System;
using System.Net;
using System.Net.Sockets;
using System.Collections.Generic;
using System.Timers;
using System.Text;

namespace BELNOLIO.Networking
{
    /// <summary>
    /// Finds servers on the local network: sends one UDP broadcast to Port, then takes replies on
    /// Port until Stop is called or ProbingTimeout ms have passed.
    /// </summary>
    public class ServerProbe
    {
        UdpClient udp;
        List<ServerInfo> servers;
        bool canceled;

        System.Timers.Timer timeouttimer;


        public ServerProbe(int probingPort)
        {
            servers = new List<ServerInfo>();
            udp = new UdpClient();
            Port = probingPort;
            // Time to wait for replies, in milliseconds.
            ProbingTimeout = 3000;
            canceled = false;
        }

        public void StartProbing()
        {
            try
            {
                // After Stop udp is the closed listening socket: a new one sends this probe, and
                // replies are taken again.
                if (canceled)
                    udp = new UdpClient();
                canceled = false;
                // Spola
                servers.Clear();
                // Broadcast
                IPEndPoint endPoint = new IPEndPoint(IPAddress.Broadcast, Port);
                // Send a udp packet on the network to all possible clients
                string sendString = string.Format("{0} {1}", AppId, NetDefs.ServerProbingMessage);
                byte[] sendBytes = Encoding.UTF8.GetBytes(sendString);
                udp.Send(sendBytes, sendBytes.Length, endPoint);
                // Close the socket
                udp.Close();

                //Start listening to replies
                try
                {
                    // Throws if another socket already holds Port, e.g. a second probe in the same
                    // process; the outer catch wraps it with the method name.
                    udp = new UdpClient(Port);
                }
                catch (SocketException)
                {
                    throw;
                }
                // Async listen to receive messages
                udp.BeginReceive(new AsyncCallback(ReceiveUdpMessage), null);
                // Timeout
                timeouttimer = new System.Timers.Timer();
                // Each start makes a new timer. The handler stops it first so it fires once, and
                // then Stop raises OnProbingEnded before OnTimedOut is raised.
                timeouttimer.Interval = ProbingTimeout;
                timeouttimer.Elapsed += new ElapsedEventHandler(
                    (object sender, ElapsedEventArgs e) =>
                    {
                        Timer t = (Timer)sender;
                        t.Stop();
                        Stop();
                        if (OnTimedOut != null)
                            OnTimedOut(this, new EventArgs());
                    }

                );

                timeouttimer.Start();

            }
            catch (Exception ex)
            {
                throw new Exception(string.Format("ServerLocator.StartProbing(): {0}", ex.Message));
            }
        }

        /// <summary>
        /// Raises OnProbingEnded on every call, the timer's included, so a time-out gives both
        /// OnProbingEnded and OnTimedOut.
        /// </summary>
        public void Stop()
        {
            try
            {
                canceled = true;
                // A Stop before the time-out ends the timer too, so it raises no second end.
                if (timeouttimer != null)
                    timeouttimer.Stop();
                udp.Close();
                if (OnProbingEnded != null)
                    OnProbingEnded(this, new EventArgs());
            }
            catch (Exception ex)
            {
                throw new Exception(
                    string.Format("ServerLocator.Stop(): {0}", ex.Message)
                    );
            }
        }


        void ReceiveUdpMessage(IAsyncResult arg)
        {
            try
            {
                // Abort if udp client is
                //  already closed.
                if ((canceled) || (udp == null))
                    return;
                IPEndPoint endPoint = new IPEndPoint(IPAddress.Any, Port);
                byte[] data = udp.EndReceive(arg, ref endPoint);
                // One datagram gives one ServerInfo, built from its UTF-8 text.
                ServerInfo info = new ServerInfo(Encoding.UTF8.GetString(data));
                // Remember holder
                servers.Add(info);
                // Notify
                if (OnServerResponded != null)
                    OnServerResponded(this, info);
                // Start listening to next thingie
                if (!(canceled) && (udp != null))
                {
                    udp.BeginReceive(new AsyncCallback(ReceiveUdpMessage), null);
                }
            }
            catch (Exception ex)
            {
                // A throw here, on a pool thread, would end the process: the error is only written
                // out, and this probe hears no more replies until it is started again.
                Console.WriteLine(
                    string.Format("ServerLocator.ReceiveUdpMessage(): {0}", ex.Message)
                    );
            }
        }

        public string AppId { get; set; }
        public int Port { get; set; }
        public int ProbingTimeout { get; set; }
        /// <summary>
        /// A copy, so the caller can keep it while replies go on arriving.
        /// </summary>
        public ServerInfo[] Servers { get { return servers.ToArray(); } }

        #region Events

        public event EventHandler<ServerInfo> OnServerResponded;
        public event EventHandler<EventArgs> OnTimedOut;
        public event EventHandler<EventArgs> OnProbingEnded;

        #endregion
    }
}
