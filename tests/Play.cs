using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts from a new install and plays through the example's commands.
public abstract class Play
{
	// The online check goes through this proxy port; it answers only while a test listens on it.
	static readonly int proxyPort = FreePort();

	static Play()
	{
		Environment.SetEnvironmentVariable("http_proxy", "http://127.0.0.1:" + proxyPort);
		Program.Register();
	}

	protected Play() { Engine.Reset(); }

	// What the example prints for these commands.
	protected static string Run(params string[] commands)
	{
		var output = new StringWriter();
		TextWriter console = Console.Out;
		Console.SetOut(output);
		try { foreach (string command in commands) Program.Command(command); }
		finally { Console.SetOut(console); }
		return output.ToString();
	}

	// Runs the commands while the proxy answers every request with 200 OK.
	protected static string Online(params string[] commands)
	{
		var listener = new TcpListener(IPAddress.Loopback, proxyPort);
		listener.Start();
		Task.Run(() =>
		{
			try
			{
				while (true)
					using (var client = listener.AcceptTcpClient())
					{
						client.GetStream().Read(new byte[8192]);
						client.GetStream().Write(Encoding.ASCII.GetBytes("HTTP/1.1 200 OK\r\nContent-Length: 0\r\nConnection: close\r\n\r\n"));
					}
			}
			catch (SocketException) { }
		});
		try { return Run(commands); }
		finally { listener.Stop(); }
	}

	static int FreePort()
	{
		var probe = new TcpListener(IPAddress.Loopback, 0);
		probe.Start();
		int port = ((IPEndPoint)probe.LocalEndpoint).Port;
		probe.Stop();
		return port;
	}
}
