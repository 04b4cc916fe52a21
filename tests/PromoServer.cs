// The promo server stand-in (stubs/PromoServer) run as a child process on a free loopback port; the scenes
// loaded while it runs point HyperNetPromo at it through POTIONGAME_PROMO_URL.
using System;
using System.Diagnostics;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;

public sealed class PromoServer : IDisposable
{
    readonly Process process;

    public PromoServer(params string[] codes)
    {
        var dll = typeof(PromoServer).Assembly.GetCustomAttributes<AssemblyMetadataAttribute>().First(a => a.Key == "PromoServer").Value;
        var start = new ProcessStartInfo(Environment.GetEnvironmentVariable("DOTNET_HOST_PATH") ?? "dotnet")
        {
            RedirectStandardOutput = true,
            RedirectStandardError = true,
            UseShellExecute = false,
        };
        int port = FreePort();
        start.ArgumentList.Add(dll);
        start.ArgumentList.Add(port.ToString());
        foreach (var c in codes) start.ArgumentList.Add(c);
        process = Process.Start(start);
        if (process.StandardOutput.ReadLine()?.Contains("listening") != true)
            throw new InvalidOperationException("promo server did not start: " + process.StandardError.ReadToEnd());
        Environment.SetEnvironmentVariable("POTIONGAME_PROMO_URL", "http://127.0.0.1:" + port + "/");
    }

    // A loopback port nothing listens on (a moment later, nothing else has taken it).
    public static int FreePort()
    {
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        int port = ((IPEndPoint)listener.LocalEndpoint).Port;
        listener.Stop();
        return port;
    }

    public void Dispose()
    {
        Environment.SetEnvironmentVariable("POTIONGAME_PROMO_URL", null);
        if (!process.HasExited) process.Kill();
        process.WaitForExit();
        process.Dispose();
    }
}
