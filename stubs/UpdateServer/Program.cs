// Stand-in for the game's resource update server (see UpdateServer.cs): serves on 127.0.0.1 until stopped.
// Usage: UpdateServer [--port 8880] [--resources src/Resources] [--version 1.0.1.1]
using System;
using System.Threading;

int port = 8880;
string resources = "src/Resources", version = "1.0.1.1";
for (int i = 0; i + 1 < args.Length; i += 2)
{
    if (args[i] == "--port") port = int.Parse(args[i + 1]);
    else if (args[i] == "--resources") resources = args[i + 1];
    else if (args[i] == "--version") version = args[i + 1];
}
var server = new UpdateServer(resources, port);
server.Publish(version);
Console.WriteLine("UpdateServer: " + server.VersionUrl + " (version " + version + ", from " + resources + ")");
Thread.Sleep(Timeout.Infinite);
