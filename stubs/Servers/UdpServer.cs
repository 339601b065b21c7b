// Stand-in for the game's UDP bug/log collector (class UDP's target): receives each datagram on 127.0.0.1 at a free
// port and logs its text.
using System;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace Servers
{
	public sealed class UdpServer : IDisposable
	{
		readonly UdpClient m_Socket = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0));
		volatile bool m_Stopped;

		public Action<string> Log;

		public string Host
		{
			get { return "127.0.0.1"; }
		}

		public int Port
		{
			get { return ((IPEndPoint)m_Socket.Client.LocalEndPoint).Port; }
		}

		public void Start()
		{
			Thread t = new Thread(ReceiveLoop);
			t.IsBackground = true;
			t.Name = "UdpServer";
			t.Start();
		}

		void ReceiveLoop()
		{
			while (!m_Stopped)
			{
				IPEndPoint from = null;
				byte[] data;
				try
				{
					data = m_Socket.Receive(ref from);
				}
				catch (Exception)
				{
					if (m_Stopped)
						return;
					continue;
				}
				Action<string> log = Log;
				if (log != null)
					log("[UdpServer] " + from + ": " + Encoding.UTF8.GetString(data));
			}
		}

		public void Dispose()
		{
			m_Stopped = true;
			m_Socket.Close();
		}
	}
}
