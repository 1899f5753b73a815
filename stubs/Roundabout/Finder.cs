// Stand-in for the Study Server's discovery client: listens on UDP port Port of 127.0.0.1, where
// each datagram is one classroom server's name (stubs/study-server.sh sends them).
using System;
using System.Collections;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace Roundabout
{
	public class Finder
	{
		public const int Port = 47810;

		private UdpClient m_Client = null;
		private Thread m_Thread = null;
		private ArrayList m_Names = new ArrayList();

		public class LookupItem
		{
			public string Name;
		}

		/// <summary>
		/// true starts listening in the background; false stops and frees the port.
		/// </summary>
		public bool Run
		{
			set
			{
				if(value && m_Client == null)
				{
					m_Client = new UdpClient(new IPEndPoint(IPAddress.Loopback, Port));
					m_Thread = new Thread(new ParameterizedThreadStart(Listen));
					m_Thread.IsBackground = true;
					m_Thread.Start(m_Client);
				}
				else if(!value && m_Client != null)
				{
					m_Client.Close();
					m_Thread.Join();
					m_Client = null;
				}
			}
		}

		private void Listen(object a_Client)
		{
			UdpClient client = (UdpClient)a_Client;
			IPEndPoint sender = null;
			try
			{
				while(true)
				{
					string name = Encoding.UTF8.GetString(client.Receive(ref sender)).Trim();
					lock(m_Names)
					{
						if(name.Length > 0 && !m_Names.Contains(name))
							m_Names.Add(name);
					}
				}
			}
			catch(SocketException)
			{
			}
			catch(ObjectDisposedException)
			{
			}
		}

		/// <summary>
		/// Each distinct name heard so far, in the order first heard.
		/// </summary>
		public LookupItem[] GetServerList()
		{
			lock(m_Names)
			{
				LookupItem[] items = new LookupItem[m_Names.Count];
				for(int i=0; i<items.Length; i++)
				{
					items[i] = new LookupItem();
					items[i].Name = (string)m_Names[i];
				}
				return items;
			}
		}
	}
}
