// Test helper: starts the stand-in for the globe's two web services (stubs/geoip/server.js) on a free port for the
// tests that use it, points the game's requests at it through http_proxy, and stops it at the end.
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;

public sealed class GeoServer : IDisposable
{
	readonly Process server;

	public GeoServer()
	{
		// Binding to port 0 lets the system pick a free port, which is released for the server to
		// take.
		TcpListener free = new TcpListener(IPAddress.Loopback, 0);
		free.Start();
		int port = ((IPEndPoint) free.LocalEndpoint).Port;
		free.Stop();
		string root = AppContext.BaseDirectory;
		// Walks up from the test output folder until the stubs folder is found.
		while (!File.Exists(Path.Combine(root, "stubs", "geoip", "server.js")))
		{
			root = Path.GetDirectoryName(root.TrimEnd(Path.DirectorySeparatorChar));
		}
		server = Process.Start(new ProcessStartInfo("node", Path.Combine(root, "stubs", "geoip", "server.js") + " " + port) { RedirectStandardOutput = true });
		// Waits for the server's first output line before any test sends a request.
		server.StandardOutput.ReadLine();
		Environment.SetEnvironmentVariable("http_proxy", "http://127.0.0.1:" + port);
	}

	public void Dispose() => server.Kill();
}
