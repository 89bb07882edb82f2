/*
 * Plugin entry point that connects the game's telemetry mask event, the TCP server and the
 * per-frame telemetry refresh. Initialize subscribes to mask changes, builds the server and starts
 * its dispatch pump before it accepts connections. A mask change stores the new mask and queues
 * DoAttach, which builds a Payload for the controlled vehicle and keeps the previous payload when
 * there is no vehicle. BeforeFixedUpdate then refreshes that payload every
 * TelemetryPublishFrameStride frames. Shutdown removes the subscription and stops the server.
 */
namespace Kitten.PlayerSidePlugins.KsaProtoLink;

using global::KSA;
using Google.Protobuf;
using Ksa.Controller;
using StarMap.API;
using static GrpcCommandService;

public class KittenProtoLink : IPlayerSidePlugin
{
    public static KittenProtoLink Instance = null!;
    public static TcpCommandServer Server = null!;
    public static GrpcCommandService Commands => Server.Commands;

    public static uint TelemetryPublishFrameStride => KsaSharedConstants.TelemetryPublishFrameStride;

    public static KsaSharedConstants.TelemetryFieldMask CurrentMask;

    public static Payload? Payload;

    public void Initialize()
    {
        Instance = this;
        Console.WriteLine("[KittenProtoLink] Initializing...");

        Host.Events.TelemetryMaskChanged += TelemetryMaskChanged;

        Server = new TcpCommandServer(port: KsaProtoLink.DefaultPort);
        Commands.StartDispatchPump();
        Server.Start();

        Console.WriteLine("[KittenProtoLink] Ready.");
    }

    public void AfterFixedUpdate() { }

    public void BeforeFixedUpdate()
    {
        ProcessMessages();
    }

    public void Shutdown()
    {
        Host.Events.TelemetryMaskChanged -= TelemetryMaskChanged;

        Server?.Stop();
        Console.WriteLine("[KittenProtoLink] Shut down.");
    }

    public static void TelemetryMaskChanged(KsaSharedConstants.TelemetryFieldMask mask)
    {
        CurrentMask = mask;
        Commands.Submit(KsaSharedConstants.AttachCommandPriority, DoAttach);
    }

    public static void DoAttach()
    {
        Console.WriteLine("[KittenProtoLink] Attach command received. Streaming...");

        State.Vehicle? vehicle = Game.ControlledVehicle;

        if (vehicle is null)
            return;

        Payload = new(vehicle);
    }

    public static void ProcessMessages()
    {
        // With a stride of 15, the payload updates on frames 0, 15, 30 and so on.
        if (Host.Frame % TelemetryPublishFrameStride != 0)
            return;

        Payload?.Update();
    }
}
