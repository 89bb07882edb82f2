/*
 * Owns the command service and starts or stops ExtendedNetwork's static accept loop on a
 * background thread.
 */
namespace Kitten.PlayerSidePlugins.KsaProtoLink;

using Google.Protobuf;
using Ksa.Controller;
using System.Net.Sockets;
using static KsaSharedConstants;
using static KittenProtoLink;

public sealed class TcpCommandServer(int port = KsaProtoLink.DefaultPort)
{
    public GrpcCommandService Commands { get; } = new();

    public int Port { get; } = port;

    public void Start()
    {
        ExtendedNetwork.CancelSource = new CancellationTokenSource();
        new Thread(ExtendedNetwork.AcceptLoop) { IsBackground = true, Name = "KittenProtoLink.Accept" }.Start();
    }

    public void Stop()
    {
        ExtendedNetwork.CancelSource?.Cancel();
        // Closing the listener unblocks the pending accept, and closing the client ends the read
        // loop; errors from either close are ignored.
        try { ExtendedNetwork.Listener?.Server.Close(); ExtendedNetwork.Client?.Close(); } catch { }
        Commands.StopDispatchPump();
    }
}
