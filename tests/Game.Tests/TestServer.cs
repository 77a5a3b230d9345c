using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using UnityEngine;

/// <summary>A small HTTP server on 127.0.0.1 answering fixed paths, for the more-games and config addresses.</summary>
public sealed class TestServer : IDisposable
{
    readonly HttpListener listener = new HttpListener();
    public readonly string Url;

    /// <summary>Answers once <paramref name="gate"/> is set, when one is given.</summary>
    public TestServer(Dictionary<string, string> files, ManualResetEventSlim gate = null)
    {
        var probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        int port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        Url = "http://127.0.0.1:" + port + "/";
        listener.Prefixes.Add(Url);
        listener.Start();
        new Thread(() =>
        {
            while (listener.IsListening)
            {
                HttpListenerContext c;
                try { c = listener.GetContext(); } catch (Exception) { return; }
                gate?.Wait();
                bool found = files.TryGetValue(c.Request.Url.PathAndQuery.TrimStart('/'), out string body);
                c.Response.StatusCode = found ? 200 : 404;
                byte[] bytes = Encoding.UTF8.GetBytes(body ?? "");
                c.Response.OutputStream.Write(bytes, 0, bytes.Length);
                c.Response.Close();
            }
        }) { IsBackground = true }.Start();
    }

    /// <summary>Runs frames until the condition holds (downloads take real time).</summary>
    public static void FramesUntil(Func<bool> done)
    {
        for (int i = 0; i < 300 && !done(); i++) { Host.Frame(); Thread.Sleep(10); }
    }

    public void Dispose() { listener.Close(); }
}
