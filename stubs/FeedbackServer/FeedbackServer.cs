// Stand-in for the game's feedback server (not to be had here): a small HTTP server on loopback that
// takes each posted form, as a server or as the proxy that http_proxy names, and prints the letter's
// subject and body.
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;

public static class FeedbackServer
{
	public static void Main(string[] args)
	{
		var listener = new TcpListener(IPAddress.Loopback, args.Length > 0 ? int.Parse(args[0]) : 8880);
		listener.Start();
		Console.WriteLine("Feedback server listening on " + listener.LocalEndpoint);
		Serve(listener, Console.Out).Wait();
	}

	public static async Task Serve(TcpListener listener, TextWriter output)
	{
		while (true)
		{
			using (var client = await listener.AcceptTcpClientAsync())
			using (var stream = client.GetStream())
			{
				var reader = new StreamReader(stream, Encoding.ASCII);
				var length = 0;
				var line = await reader.ReadLineAsync();
				if (line == null) continue;
				while (!string.IsNullOrEmpty(line = await reader.ReadLineAsync()))
				{
					if (line.StartsWith("Content-Length:", StringComparison.OrdinalIgnoreCase)) length = int.Parse(line.Substring(15).Trim());
				}
				var body = new char[length];
				await reader.ReadBlockAsync(body, 0, length);
				var fields = new string(body).Split('&').Select(f => f.Split('=')).ToDictionary(p => WebUtility.UrlDecode(p[0]), p => WebUtility.UrlDecode(p.Length > 1 ? p[1] : ""));
				string subject, text;
				fields.TryGetValue("subject", out subject);
				fields.TryGetValue("body", out text);
				output.WriteLine("Letter received\nSubject: " + subject + "\nBody: " + text);
				output.Flush();
				var reply = Encoding.ASCII.GetBytes("HTTP/1.1 200 OK\r\nContent-Length: 2\r\nConnection: close\r\n\r\nOK");
				await stream.WriteAsync(reply, 0, reply.Length);
			}
		}
	}
}
