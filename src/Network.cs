/*
 * Serves one local TCP client at a time, exchanging length-prefixed protobuf requests and
 * responses. AcceptLoop runs on the server's accept thread. It listens on the loopback address and
 * checks a one-byte version handshake. It then reads each request, answers it through HandleReq
 * and writes the reply, until the client leaves or the server is cancelled. Telemetry mask
 * requests go through the command queue and wait for their result, so the dispatch pump has to be
 * running. The static Listener, Client and Stream fields let TcpCommandServer.Stop close the
 * sockets from another thread.
 */
namespace Kitten.PlayerSidePlugins.KsaProtoLink;

using Google.Protobuf;
using Ksa.Controller;
using System.Net;
using System.Net.Sockets;
using static KittenProtoLink;
using static GrpcCommandService;
using static KsaSharedConstants;

public static partial class ExtendedNetwork
{
    /// <summary>
    /// A client's first byte must equal this value; otherwise the client is sent 0xFF and dropped.
    /// </summary>
    public const int PluginCompatibility = 1;

    public const int Priority = 15000;

    public static List<(int Priority, Func<Request, Response> Handler)> Handlers;

    public static TcpListener? Listener;
    public static TcpClient? Client;
    public static NetworkStream? Stream;
    public static CancellationTokenSource? CancelSource;

    /// <summary>
    /// A ping is answered inline. A mask request blocks this thread on .Result until the pump runs
    /// DoAttachSafe at priority 5010.
    /// </summary>
    public static Response HandleReq(Request request) => request.RequestCase switch
    {
        Request.RequestOneofCase.Ping => new Response
        {
            Ok = true,
            Ping = new PingResponse(),
        },

        Request.RequestOneofCase.TelemetryMask => Commands.Submit(
            AttachCommandPriority,
            () => DoAttachSafe(request)
        ).Result,

        _ => new Response
        {
            Ok = false,
            Error = ResponseError.UnknownRequest,
        },
    };

    public static void AcceptLoop()
    {
        Listener = new(IPAddress.Loopback, Server.Port);
        Listener.Start();
        Console.Out.WriteLine("[KittenProtoLink] Listening on localhost:" + Server.Port);
        // The ! relies on TcpCommandServer.Start having set CancelSource before this thread began.
        var cancel = CancelSource!;
        while (!cancel.IsCancellationRequested)
        {
            TcpClient client;
            // Stop closes the listener socket, which makes AcceptTcpClient throw; the filter turns
            // that into a loop exit only once cancellation was requested, and other accept errors
            // propagate.
            try { client = Listener.AcceptTcpClient(); }
            catch when (cancel.IsCancellationRequested) { break; }
            var stream = client.GetStream();
            // A missing byte or a read error gives null, which never equals 1, so it is rejected
            // the same way as a wrong version.
            if (ReceiveConnectVersion(stream) != PluginCompatibility)
            {
                try
                {
                    SendConnectReject(stream);
                    client.Close();
                }
                catch { client.Close(); }
                continue;
            }
            (Client, Stream) = (client, stream);
            Console.Out.WriteLine("[KittenProtoLink] Client connected.");
            // Handlers are bound again for every accepted client.
            Handlers = Bind();

            while (!cancel.IsCancellationRequested && client.Connected)
            {
                try
                {
                    var request = Read<Request>(stream);
                    // Read returns null when the stream ends before the length prefix is complete.
                    if (request is null) break; // EOF
                    var response = HandleReq(request);
                    Write(stream, response);
                }
                catch {}
            }
            (Client, Stream) = (null, null);
            Console.Out.WriteLine("[KittenProtoLink] Client disconnected.");
        }
    }

    /// <summary>
    /// Returns the first byte as a value from 0 to 255, or null when the read gets no byte at the
    /// end of the stream or throws IOException.
    /// </summary>
    public static int? ReceiveConnectVersion(NetworkStream stream)
    {
        var buf = new byte[1];
        try { return stream.Read(buf, 0, buf.Length) == buf.Length ? buf[0] : null; }
        catch (IOException) { return null; }
    }
    public static void SendConnectReject(NetworkStream stream) => stream.WriteByte(0xFF);

    // Length-delimited: a varint length, then the message. Null at the end of the stream.
    public static T? Read<T>(Stream stream) where T : class, IMessage<T>, new()
    {
        int length = 0;
        // Decodes a base-128 varint: seven bits per byte, low group first, continuing while the
        // top bit is set. b starts at 0x80 only so the loop is entered. For example, 0xAC 0x02
        // gives 0x2C | (0x02 << 7) = 300.
        for (int shift = 0, b = 0x80; (b & 0x80) != 0; shift += 7)
        {
            if ((b = stream.ReadByte()) < 0) return null;
            length |= (b & 0x7F) << shift;
        }
        var bytes = new byte[length];
        // ReadExactly throws if the stream ends before length bytes arrive, so a truncated body
        // fails instead of returning null; a length of 0 gives a message with every field at its
        // default.
        stream.ReadExactly(bytes);
        var message = new T();
        message.MergeFrom(bytes);
        return message;
    }

    /// <summary>
    /// WriteDelimitedTo writes the same varint length prefix that Read expects.
    /// </summary>
    public static void Write(Stream stream, IMessage message) => message.WriteDelimitedTo(stream);

    /// <summary>
    /// Collects the command service's methods marked with HandlerAttribute that can bind as
    /// Func&lt;Request, Response&gt; on the Commands instance, and sorts them by ascending
    /// priority.
    /// </summary>
    public static List<(int Priority, Func<Request, Response> Handler)> Bind()
    {
        return Commands
                        .GetType()
                        .GetMethods(
                            System.Reflection.BindingFlags.Instance |
                            System.Reflection.BindingFlags.Public |
                            System.Reflection.BindingFlags.NonPublic
                        )
                        .Select(
                            m =>
                            {
                                // The second argument is true, so inherited attributes also count.
                                var attr = (HandlerAttribute?)m.GetCustomAttributes(typeof(HandlerAttribute), true).FirstOrDefault();
                                var priority = attr is null ? 0 : attr.Priority;
                                // With throwOnBindFailure set to false, a method whose signature
                                // does not fit yields null and is filtered out below; the
                                // parameterless void Default is one such case.
                                var fn = attr is null ? null : (Func<Request, Response>?)Delegate.CreateDelegate(typeof(Func<Request, Response>), Commands, m, false);
                                return (priority, fn);
                            }
                        )
                        .Where(handler => handler.fn is not null)
                        .Select(handler => (priority: handler.priority, fn: handler.fn!))
                        .OrderBy(handler => handler.priority)
                        .ToList();
    }
}
