// Stand-in for the game's asset server (not the real server, and not a Unity API): a plain static file server on
// 127.0.0.1 that answers GET with the files of a folder (404 when missing). Fill writes a folder of blank placeholder
// bundles for the lines of a bundle list ("version/name" -> android/<version>/<name>) and the connection-check file
// t.txt. Point BravomanAssetBundle.server at url.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

public class AssetServer
{
	public readonly string folder;
	public string url;
	public readonly List<string> requests = new List<string>();	// paths asked for, in order
	TcpListener listener;
	int port;

	public AssetServer(string folder) { this.folder = Path.GetFullPath(folder); }

	/// <summary>Listens on a free port of 127.0.0.1; after Stop, on the same port again.</summary>
	public void Start()
	{
		listener = new TcpListener(IPAddress.Loopback, port);
		listener.Start();
		port = ((IPEndPoint)listener.LocalEndpoint).Port;
		url = "http://127.0.0.1:" + port + "/";
		var running = listener;
		new Thread(() => Serve(running)) { IsBackground = true }.Start();
	}

	public void Stop() { listener.Stop(); }

	void Serve(TcpListener running)
	{
		while (true)
		{
			TcpClient client;
			try { client = running.AcceptTcpClient(); }
			catch (Exception) { return; }
			using (client)
			using (var stream = client.GetStream())
			{
				var reader = new StreamReader(stream, Encoding.ASCII);
				var request = reader.ReadLine() ?? "";
				while (!string.IsNullOrEmpty(reader.ReadLine())) { }
				var parts = request.Split(' ');
				var path = parts.Length > 1 ? Uri.UnescapeDataString(parts[1].TrimStart('/')) : "";
				lock (requests) requests.Add(path);
				var file = Path.GetFullPath(Path.Combine(folder, path));
				var found = parts[0] == "GET" && file.StartsWith(folder + Path.DirectorySeparatorChar) && File.Exists(file);
				var body = found ? File.ReadAllBytes(file) : new byte[0];
				var head = (found ? "HTTP/1.1 200 OK" : "HTTP/1.1 404 Not Found") + "\r\nContent-Length: " + body.Length + "\r\nConnection: close\r\n\r\n";
				stream.Write(Encoding.ASCII.GetBytes(head));
				stream.Write(body);
			}
		}
	}

	/// <summary>Writes t.txt and a blank bundle for each "version/name" line of the list to a new temporary folder.</summary>
	public static string Fill(string bundleList)
	{
		var folder = Directory.CreateTempSubdirectory("assetserver").FullName;
		File.WriteAllText(Path.Combine(folder, "t.txt"), "ok");
		foreach (var line in bundleList.Split('\n'))
		{
			var file = Path.Combine(folder, "android", line);
			Directory.CreateDirectory(Path.GetDirectoryName(file));
			File.WriteAllBytes(file, new byte[0]);
		}
		return folder;
	}
}
