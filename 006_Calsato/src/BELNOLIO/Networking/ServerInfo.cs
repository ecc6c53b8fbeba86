/*
 * Lets a server answer discovery probes over UDP broadcast. ServerInfo holds an application id, an
 * IPv4 address, an optional port and a name. ToString and Parse convert these to and from a single
 * line of the form "id address[:port][ name]". ServerInfoBroadcaster binds a UdpClient to one port
 * in Init and listens asynchronously after StartBroadcasting. When a datagram starts with its
 * AppId and ends with NetDefs.ServerProbingMessage, it broadcasts its ServerInfo text to that same
 * port. The expected order of calls is: set AppId, Init, StartBroadcasting, then Stop.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Linq;
using System.Collections.Generic;

namespace BELNOLIO.Networking
{
    public class NetDefs
    {
        /// <summary>
        /// Probes are recognised by their ending, so a probe must end with exactly this text.
        /// </summary>
        public const string ServerProbingMessage = "Looking for servers";
    }

    /// <summary>
    /// Basic server properties used by many apps below
    /// To broadcast or receive
    /// </summary>
    public class ServerInfo : EventArgs
    {
        /// <summary>
        /// ID of application. This is used as a filter
        /// when listening for incomming dgrams. Other pesky guys out there
        /// will be thus ignored.
        /// </summary>
        public string AppId { get; set; }

        /// <summary>
        /// Optional server name, mainly used as information when apps show
        /// list of servers
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Optional port number
        /// </summary>
        public int? Port { get; set; }

        /// <summary>
        /// Mandatory server IP address
        /// </summary>
        public IPAddress IP { get; set; }

        public ServerInfo()
        {
        }

        public ServerInfo(string str)
            : this()
        {
            Parse(str);
        }

        public void Parse(string str)
        {
            try
            {
                // Splitting on single spaces means the name cannot contain spaces: only the third
                // part becomes Name, and any later parts are dropped. Example: an id, an address
                // followed by :8080, and a name give AppId, IP, Port 8080 and Name.
                string[] parts = str.Split(new char[] { ' ' });
                if (parts.Length >= 1)      AppId = parts[0];
                if (parts.Length >= 2)
                {
                    if (parts[1].Contains(":"))
                    {
                        string[] addressAndPort = parts[1].Split(new char[] { ':' });
                        // The piece before the first colon becomes the address and the second
                        // piece becomes the port.
                        IP = IPAddress.Parse(addressAndPort[0]);
                        if (addressAndPort.Length >= 2)
                            Port = Convert.ToInt32(addressAndPort[1]);
                    }
                    else    // i.e. no connector port specified
                        IP = IPAddress.Parse(parts[1]);
                }
                if (parts.Length >= 3)      Name = parts[2];
            }
            catch (Exception ex)
            {
                // Any parse or conversion failure is rethrown as a plain Exception carrying the
                // input text and the original message; the original exception is not attached as
                // an inner exception.
                throw new Exception(string.Format("ServerInfo.Parse({0}): {1}", str, ex.Message)); 
            }
        }

        /// <summary>
        /// Create a broadcastable string
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            try
            {
                StringBuilder sb = new StringBuilder();
                // IP must be set; a null IP fails here and is rethrown with the method name.
                sb.Append(string.Format("{0} {1}", AppId, IP.ToString()));
                if (Port != null)
                {
                    sb.Append(":");
                    sb.Append(Port.Value.ToString()); // add connector port
                }
                // Name is appended only when non-empty, so the output round-trips through Parse
                // when Name has no spaces.
                if (!string.IsNullOrEmpty(Name))
                {
                    sb.Append(" ");
                    sb.Append(Name);
                }
                return sb.ToString();
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format("ServerInfo.ToString(): {0}", ex.Message)); 
            }
        }
    }

    public class ServerInfoBroadcaster
    {
        UdpClient udp;
        /// <summary>
        /// IPv4 addresses of this host gathered by Init; only the first one is advertised.
        /// </summary>
        List<IPAddress> myips = new List<IPAddress>();
        string appid;

        public ServerInfoBroadcaster(int broadcastingPort)
        {
            udp = null;
            Port = broadcastingPort;
            Info = new ServerInfo();
        }

        public void Init()
        {
            myips.Clear();

            // The host name also serves as the advertised server name.
            Info.Name = Dns.GetHostName();
            IPHostEntry ipEntry = Dns.GetHostEntry(Info.Name);
            foreach (IPAddress addr in ipEntry.AddressList)
            {
                if (addr.AddressFamily == AddressFamily.InterNetwork)
                {
                    myips.Add(addr);
                }
            }
            // Null when the host has no IPv4 address, in which case ToString and SendServerInfo
            // fail later.
            Info.IP = myips.FirstOrDefault();
            // Binds to the broadcasting port, so the same socket both receives probes and sends
            // replies.
            udp = new UdpClient(Port);
        }

        public void StartBroadcasting()
        {
            try
            {
                // asynchronuous way
                udp.BeginReceive(ReceiveUdpMessage, null);
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format("ServerInfoBroadcaster.StartBroadcasting(): {0}", ex.Message));
            }
        }
        /// <summary>
        /// udp is cleared before Close, so the pending receive callback that Close completes finds
        /// no socket; the null check there stops the loop.
        /// </summary>
        public void Stop()
        {
            try
            {
                UdpClient closing = udp;
                udp = null;
                closing.Close();
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format("ServerInfoBroadcaster.Stop(): {0}", ex.Message));
            }
        }
        private void ReceiveUdpMessage(IAsyncResult arg)
        {
            try
            {
                // is udp initialized? 
                if (udp == null)
                    return;
                // EndReceive overwrites ep with the sender's endpoint; the initial value only
                // satisfies the ref parameter.
                IPEndPoint ep = new IPEndPoint(IPAddress.Any, Port);
                byte[] data = udp.EndReceive(arg, ref ep);
                var requestor = Encoding.UTF8.GetString(data);
                Console.WriteLine(string.Format("Incomming data: {0}", requestor));
                // Example: a datagram made of the AppId, a space and the probing text passes both
                // checks; other traffic on the port is read and ignored.
                if (requestor.StartsWith(AppId) && requestor.EndsWith(NetDefs.ServerProbingMessage))
                {
                    // answer request
                    SendServerInfo();
                }
                // restart asynchronuous read
                udp.BeginReceive(ReceiveUdpMessage, null);
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format("ServerInfoBroadcaster.ReceiveUdpMessage(): {0}", ex.Message));
            }
        }

        public void SendServerInfo()
        {
            try
            {
                // Replies go to the broadcast address on the listening port, so every listener on
                // that port in the local network sees them, this socket included.
                IPEndPoint ep = new IPEndPoint(IPAddress.Broadcast, Port);
                string servinfo = Info.ToString();
                byte[] bytes = Encoding.UTF8.GetBytes(servinfo);
                Console.WriteLine(string.Format("Sending info about me: {0}", servinfo));
                udp.Send(bytes, bytes.Length, ep);
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format("ServerInfoBroadcaster.SendServerInfo(): {0}", ex.Message));
            }
        }

        public string AppId
        {
            get { return appid; }
            set
            {
                appid = value;
                // Keeps Info.AppId equal to the filter used by ReceiveUdpMessage, so replies start
                // with the same id.
                Info.AppId = value;
            }
        }
        /// <summary>
        /// Serves as both the local bind port and the destination port of replies.
        /// </summary>
        public int Port { get; set; }
        public ServerInfo Info { get; set; }
    }
}
