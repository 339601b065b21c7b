// Stand-in for the game's own TCP servers: the listener they share, on 127.0.0.1 at a free port, one thread per client.
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace Servers
{
	public abstract class TcpServer : IDisposable
	{
		readonly TcpListener m_Listener;
		readonly List<TcpClient> m_Clients = new List<TcpClient>();
		volatile bool m_Stopped;

		// Where the server says what it does (a line per event); null: silent.
		public Action<string> Log;

		protected TcpServer()
		{
			m_Listener = new TcpListener(IPAddress.Loopback, 0);
		}

		public string Host
		{
			get { return "127.0.0.1"; }
		}

		public int Port
		{
			get { return ((IPEndPoint)m_Listener.LocalEndpoint).Port; }
		}

		public void Start()
		{
			m_Listener.Start();
			Thread t = new Thread(AcceptLoop);
			t.IsBackground = true;
			t.Name = GetType().Name;
			t.Start();
		}

		void AcceptLoop()
		{
			while (!m_Stopped)
			{
				TcpClient client;
				try
				{
					client = m_Listener.AcceptTcpClient();
				}
				catch (Exception)
				{
					return;
				}
				lock (m_Clients)
					m_Clients.Add(client);
				Thread t = new Thread(() => Serve(client));
				t.IsBackground = true;
				t.Start();
			}
		}

		void Serve(TcpClient client)
		{
			List<byte> buffer = new List<byte>();
			byte[] chunk = new byte[8192];
			try
			{
				NetworkStream stream = client.GetStream();
				OnConnect(stream);
				while (!m_Stopped)
				{
					int n = stream.Read(chunk, 0, chunk.Length);
					if (n <= 0)
						break;
					for (int i = 0; i < n; i++)
						buffer.Add(chunk[i]);
					foreach (FrameReader frame in FrameReader.Split(buffer))
						OnFrame(stream, frame);
				}
			}
			catch (Exception e)
			{
				if (!m_Stopped)
					Say("connection ended: " + e.Message);
			}
			finally
			{
				client.Close();
				lock (m_Clients)
					m_Clients.Remove(client);
			}
		}

		protected virtual void OnConnect(NetworkStream stream)
		{
		}

		protected abstract void OnFrame(NetworkStream stream, FrameReader frame);

		protected void Send(NetworkStream stream, FrameWriter frame)
		{
			byte[] b = frame.ToArray();
			lock (stream)
				stream.Write(b, 0, b.Length);
		}

		protected void Say(string line)
		{
			Action<string> log = Log;
			if (log != null)
				log("[" + GetType().Name + "] " + line);
		}

		public void Dispose()
		{
			m_Stopped = true;
			m_Listener.Stop();
			lock (m_Clients)
			{
				foreach (TcpClient c in m_Clients)
					c.Close();
				m_Clients.Clear();
			}
		}
	}
}
