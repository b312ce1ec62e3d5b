// Runs the host's commands against the stand-in server; the engine's state is shared, so one at a time.
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using UnityEngine;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each method swaps Console.Out only around its own action, so every returned string holds just
/// that call's output.
/// </summary>
static class Play
{
    static Play()
    {
        // Port 0 lets the system pick a free port, and server.Urls then reports the real address
        // for the proxy.
        var server = GameServer.Build(new[] { "--urls", "http://127.0.0.1:0", "--Logging:LogLevel:Default=Warning" });
        server.StartAsync().Wait();
        HttpClient.DefaultProxy = new WebProxy(server.Urls.First());
    }

    /// <summary>
    /// Restarts the host and loads the scene before the commands, while Do continues in the scene
    /// already loaded.
    /// </summary>
    public static string Run(int scene, params string[] commands)
    {
        return Capture(() =>
        {
            Host.Start();
            Engine.Load(scene);
        }) + Do(commands);
    }

    public static string Do(params string[] commands)
    {
        return Capture(() =>
        {
            foreach (var command in commands) Host.Do(command);
        });
    }

    public static string Capture(Action action)
    {
        var console = Console.Out;
        var output = new StringWriter();
        Console.SetOut(output);
        try
        {
            action();
        }
        finally
        {
            // Restored even when the action throws, so a failed step leaves later tests writing to
            // the real console.
            Console.SetOut(console);
        }
        return output.ToString();
    }
}
