// Stand-in for the promo server that ReturtIMG downloads from: serves the files of stubs/promo
// (copied beside the program) on a loopback port.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;

public static class PromoServer
{
	public static string Start()
	{
		var probe = new TcpListener(IPAddress.Loopback, 0);
		probe.Start();
		var root = "http://127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port + "/";
		probe.Stop();
		var listener = new HttpListener();
		listener.Prefixes.Add(root);
		listener.Start();
		new Thread(() =>
		{
			while (true)
			{
				var context = listener.GetContext();
				var file = Path.Combine(AppContext.BaseDirectory, "promo", Path.GetFileName(context.Request.Url.AbsolutePath));
				context.Response.StatusCode = File.Exists(file) ? 200 : 404;
				if (File.Exists(file))
				{
					context.Response.OutputStream.Write(File.ReadAllBytes(file));
				}
				context.Response.Close();
			}
		}) { IsBackground = true }.Start();
		return root;
	}
}
