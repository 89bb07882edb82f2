/*
 * Tests the KittenProtoLink plugin at three levels: its TCP request server, the per-frame payload
 * it builds from the controlled vehicle, and smaller parts such as the command queue, the mask
 * patch and the protobuf messages. Server tests reset shared static state and start the plugin
 * before each test. They then connect to the default port on localhost, send a one-byte protocol
 * version and exchange length-delimited Request and Response messages. Payload tests set the mask
 * and Host.Frame by hand and call BeforeFixedUpdate to see which sections appear. Tests run one at
 * a time because they share static game state and one fixed port.
 */
using System.Net.Sockets;
using Google.Protobuf;
using KSA;
using Ksa.Controller;
using Plugins;
using StarMap.API;
using Xunit;
using static Kitten.PlayerSidePlugins.KsaProtoLink.KsaSharedConstants;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Kitten.PlayerSidePlugins.KsaProtoLink.Tests;

/// <summary>
/// Gives each field a distinct value so an assertion can tell which source field reached which
/// message field. VelocityEcl (3, 4, 0) has length 5, which is checked as InertialSpeed.
/// </summary>
static class Saves
{
    public static State.Vehicle Vehicle() => new()
    {
        AutopilotMainThrottle = 0.75,
        AutopilotLateralThrottle = 0.25,
        AutopilotForwardThrottle = 0.5,
        AltitudeAsl = 110_000,
        AltitudeRadar = 109_500,
        SurfaceSpeed = 2_100,
        DryMass = 3_000,
        WetMass = 8_000,
        MassRate = 12,
        HeatCapacity = 900,
        RcsMassRateAv = 0.3,
        RcsCapacityAngularVelocity = 0.4,
        PositionEcl = new(20_000_000, 3_000_000, 4_000_000),
        VelocityEcl = new(3, 4, 0),
        AccelerationBody = new(0.1, 0.2, 9.8),
        AngularVelocity = new(0.01, 0.02, 0.03),
        RcsMassRate = new(0.5, 0.6, 0.7),
        PositionEclToBodyInterpolated = new(new Pose(new DoubleQuat(0.1, 0.2, 0.3, 0.9))),
    };
}

/// <summary>
/// xUnit makes a new instance for each test, so every test gets its own Initialize in the
/// constructor and Shutdown in Dispose.
/// </summary>
public sealed class ServerTests : IDisposable
{
    /// <summary>
    /// Shifting the Transmission flag left by one and subtracting one sets Transmission and every
    /// lower bit. AllFields + 1 is then the first value with a bit above Transmission.
    /// </summary>
    static readonly TelemetryFieldMask AllFields = (TelemetryFieldMask)(((uint)TelemetryFieldMask.Transmission << 1) - 1);

    readonly KittenProtoLink plugin = new();

    public ServerTests()
    {
        // Clears what an earlier test may have left in the statics, so that no vehicle, mask or
        // payload carries over.
        Game.ControlledVehicle = null;
        KittenProtoLink.CurrentMask = TelemetryFieldMask.None;
        KittenProtoLink.Payload = null;
        plugin.Initialize();
    }

    public void Dispose() => plugin.Shutdown();

    /// <summary>
    /// Retries because the listener may not accept yet right after Initialize: up to 100 tries 50
    /// ms apart, about 5 s. On the last try the filter is false and the SocketException escapes.
    /// The receive timeout makes a silent server fail a read instead of hanging it.
    /// </summary>
    static NetworkStream Connect(byte version)
    {
        for (int attempt = 0; ; attempt++)
        {
            try
            {
                var stream = new TcpClient("127.0.0.1", KsaProtoLink.DefaultPort) { ReceiveTimeout = 5000 }.GetStream();
                // The version byte must come first; the server answers nothing until it has read
                // it.
                stream.WriteByte(version);
                return stream;
            }
            catch (SocketException) when (attempt < 100) { Thread.Sleep(50); }
        }
    }

    /// <summary>
    /// Both sides use varint length-prefixed messages, so each knows where a message ends on the
    /// stream. The call blocks until a whole reply arrives or the 5 s receive timeout fails the
    /// read.
    /// </summary>
    static Response Send(NetworkStream stream, Request request)
    {
        request.WriteDelimitedTo(stream);
        return Response.Parser.ParseDelimitedFrom(stream);
    }

    [Fact]
    public void ShutdownClosesThePortQuietlyAndInitializeListensAgain()
    {
        Connect(1).Dispose();

        plugin.Shutdown();
        // No retry here: with the port closed, the connect must fail at once.
        Assert.Throws<SocketException>(() => new TcpClient("127.0.0.1", KsaProtoLink.DefaultPort));

        plugin.Initialize();
        // A second Initialize must be able to listen on the same port again.
        Connect(1).Dispose();
    }

    [Fact]
    public void HandshakeServesVersionOneAndRejectsOthers()
    {
        using (var rejected = Connect(2))
        {
            // An unsupported version gets the single byte 0xFF and then end of stream.
            Assert.Equal(0xFF, rejected.ReadByte());
            Assert.Equal(-1, rejected.ReadByte());
        }
        new TcpClient("127.0.0.1", KsaProtoLink.DefaultPort).Client.Close(0); // reset before the version byte

        // The connection after the reset is still served, so a client that drops before the
        // handshake leaves the listener running.
        using var served = Connect(1);
        Assert.NotNull(Send(served, new Request { Ping = new PingRequest() }));
    }

    [Fact]
    public void PingIsAnswered()
    {
        using var stream = Connect(1);
        var response = Send(stream, new Request { Ping = new PingRequest() });

        Assert.True(response.Ok);
        Assert.Equal(Response.ResponseOneofCase.Ping, response.ResponseCase);
    }

    [Fact]
    public void EmptyRequestIsUnknown()
    {
        using var stream = Connect(1);
        // A Request with no oneof case set.
        var response = Send(stream, new Request());

        Assert.False(response.Ok);
        Assert.Equal(ResponseError.UnknownRequest, response.Error);
    }

    [Fact]
    public void SubscriptionSetsTheMaskAndAttachesToTheControlledVehicle()
    {
        var vehicle = Saves.Vehicle();
        Game.ControlledVehicle = vehicle;

        using var stream = Connect(1);
        var response = Send(stream, new Request { TelemetryMask = new() { Mask = (ulong)AllFields } });

        Assert.True(response.Ok);
        Assert.Equal((ulong)AllFields, response.TelemetryMask.Mask);
        // The response can arrive before the mask and payload are set, so the test polls for up to
        // 5 s. The payload must hold this exact vehicle object.
        Assert.True(SpinWait.SpinUntil(() => KittenProtoLink.CurrentMask == AllFields && KittenProtoLink.Payload?.Vehicle == vehicle, 5000));
    }

    [Fact]
    public void SubscriptionIgnoresAMaskAboveTransmissionAndOneSentBeforeASaveIsLoaded()
    {
        // Preset so the final assertion shows that none of the three rejected requests changed the
        // mask.
        KittenProtoLink.CurrentMask = TelemetryFieldMask.Mass;
        Game.ControlledVehicle = Saves.Vehicle();

        var invalid = ExtendedNetwork.DoAttachSafe(new Request { TelemetryMask = new() { Mask = (ulong)AllFields + 1 } });
        Assert.False(invalid.Ok);
        Assert.Equal(ResponseError.InvalidMask, invalid.Error);

        Game.ControlledVehicle = null;
        // A valid mask is still refused while Game.ControlledVehicle is null.
        var noSave = ExtendedNetwork.DoAttachSafe(new Request { TelemetryMask = new() { Mask = (ulong)TelemetryFieldMask.Engine } });
        Assert.False(noSave.Ok);
        Assert.Equal(ResponseError.NoSaveLoadedYet, noSave.Error);

        using var stream = Connect(1);
        var refused = Send(stream, new Request { TelemetryMask = new() { Mask = (ulong)AllFields + 1 } });
        Assert.False(refused.Ok);
        Assert.Equal(ResponseError.InvalidMask, refused.Error);

        Assert.Equal(TelemetryFieldMask.Mass, KittenProtoLink.CurrentMask);
    }
}

public sealed class PayloadTests
{
    [Fact]
    public void PublishFramesBuildTheSectionsThatTheMaskSelects()
    {
        var vehicle = Saves.Vehicle();
        var plugin = new KittenProtoLink();
        // The same object goes into the static and the local, so the test reads what the plugin
        // fills in.
        var payload = KittenProtoLink.Payload = new Payload(vehicle);
        Host.InstallFolder = "/games/ksa";

        KittenProtoLink.CurrentMask = TelemetryFieldMask.PositionEcl | TelemetryFieldMask.AltitudeRadar | TelemetryFieldMask.BodyToEcl
            | TelemetryFieldMask.Mass | TelemetryFieldMask.Transmission;
        // Publish frames are multiples of the stride.
        Host.Frame = 2 * KittenProtoLink.TelemetryPublishFrameStride;
        plugin.BeforeFixedUpdate();

        Assert.Equal(new KinematicTelemetry
        {
            PositionEcl = new() { X = 20_000_000, Y = 3_000_000, Z = 4_000_000 },
            AltitudeRadar = 109_500,
            BodyToEcl = new() { X = 0.1, Y = 0.2, Z = 0.3, W = 0.9 },
        }, payload.Kinematic);
        Assert.Equal(new MassTelemetry
        {
            DryMass = 3_000, WetMass = 8_000, MassRate = 12, HeatCapacity = 900,
            RcsMassRate = new() { X = 0.5, Y = 0.6, Z = 0.7 }, RcsMassRateAv = 0.3, RcsCapacity = 0.4,
        }, payload.Mass);
        Assert.Equal(new TransmissionTelemetry
        {
            TilesPath = Path.Combine("/games/ksa", "Content/Images/SDF"), WebpPath = "/games/ksa", TileResolution = 256,
            LodLevel = 11, TileBrightnessMultiplier = 1,
        }, payload.Transmission);
        Assert.Null(payload.Engine);
        Assert.Null(payload.Thermals);

        // Frame + 1 is not a publish frame: the kinematic section keeps the same object, and Mass
        // survives even though it was cleared from the mask.
        var built = payload.Kinematic;
        KittenProtoLink.CurrentMask ^= TelemetryFieldMask.Mass;
        Host.Frame++;
        plugin.BeforeFixedUpdate();
        Assert.Same(built, payload.Kinematic);
        Assert.NotNull(payload.Mass);

        KittenProtoLink.CurrentMask = TelemetryFieldMask.VelocityEcl | TelemetryFieldMask.AltitudeSurface | TelemetryFieldMask.SurfaceSpeed
            | TelemetryFieldMask.InertialSpeed | TelemetryFieldMask.AccelerationBody | TelemetryFieldMask.AngularVelocity
            | TelemetryFieldMask.Engine | TelemetryFieldMask.Thermals;
        Host.Frame = 3 * KittenProtoLink.TelemetryPublishFrameStride;
        plugin.BeforeFixedUpdate();

        // Z is left out because it is 0. InertialSpeed is |(3, 4, 0)| = 5, and AltitudeSurface
        // takes AltitudeAsl.
        Assert.Equal(new KinematicTelemetry
        {
            VelocityEcl = new() { X = 3, Y = 4 },
            AltitudeSurface = 110_000,
            SurfaceSpeed = 2_100,
            InertialSpeed = 5,
            AccelerationBody = new() { X = 0.1, Y = 0.2, Z = 9.8 },
            AngularVelocity = new() { X = 0.01, Y = 0.02, Z = 0.03 },
        }, payload.Kinematic);
        Assert.Equal(new EngineTelemetry { MainThrottle = 0.75, LateralThrottle = 0.25, ForwardThrottle = 0.5 }, payload.Engine);
        Assert.NotNull(payload.Thermals);
        // Sections that leave the mask are cleared on the next publish frame.
        Assert.Null(payload.Mass);
        Assert.Null(payload.Transmission);

        KittenProtoLink.CurrentMask = TelemetryFieldMask.None;
        Host.Frame = 4 * KittenProtoLink.TelemetryPublishFrameStride;
        plugin.BeforeFixedUpdate();
        Assert.Null(payload.Kinematic);
        Assert.Null(payload.Engine);
    }

    [Theory]
    [InlineData(-1, null)]
    [InlineData(1, 5)]
    [InlineData(100, 7)]
    [InlineData(1_000, 9)]
    [InlineData(10_000, 11)]
    [InlineData(100_000, 13)]
    public void LodLevelIsNullNearTheBodyAndCoarserFurtherOut(double kilometresPastTheBand, int? level)
    {
        // The argument is in metres: the sum of the two constants plus the test's kilometres,
        // times 1000. At 1 km past it the level is 5, and each tenfold step out adds 2.
        Assert.Equal(level, Payload.GetLodLevel((4820.0466180138855 + 4057.4200000003727 + kilometresPastTheBand) * 1000));
    }
}

public sealed class PluginPartsTests
{
    [Fact]
    public void QueuedJobsRunHigherPriorityFirst()
    {
        // One Dispatch dequeues a stride's worth; a stopped pump may still finish one more.
        int perDispatch = TelemetryPublishFrameStride * 10;
        var commands = new GrpcCommandService();
        using var highRan = new ManualResetEventSlim();
        for (int i = 0; i < 3 * perDispatch; i++)
            commands.Submit(0, () => { });
        // Queued after 3 × perDispatch low-priority jobs, so the high job runs on the first
        // Dispatch only if priority jumps it ahead of them.
        commands.Submit(1, highRan.Set);

        commands.Dispatch();
        Assert.True(highRan.Wait(5000));
        for (int i = 0; i < 3; i++)
            commands.Dispatch();
    }

    [Fact]
    public void MaskChangedPatchHandsTheMaskToTheHostHandlers()
    {
        TelemetryFieldMask? received = null;
        Action<TelemetryFieldMask> handler = mask => received = mask;
        Host.Events.TelemetryMaskChanged += handler;
        try
        {
            // Prefix returns false and still hands the mask to the subscribed host handler.
            Assert.False(TelemetryMaskChangedPatch.Prefix(TelemetryFieldMask.Engine));
        }
        finally
        {
            // Removed in finally so that a failure can't leave a handler on the static event for
            // later tests.
            Host.Events.TelemetryMaskChanged -= handler;
        }
        Assert.Equal(TelemetryFieldMask.Engine, received);
    }

    [Fact]
    public void MessagesSurviveTheWireAndPrintAsJson()
    {
        var telemetry = new Telemetry
        {
            Timestamp = 12.5,
            VesselId = "kitten-1",
            Kinematics = new() { PositionEcl = new() { X = 1, Y = 2, Z = 3 }, AltitudeRadar = 500 },
            Vehicle = new() { Mass = new() { DryMass = 3_000, RcsMassRate = new() { Z = 0.7 } } },
        };
        var envelope = new Envelope { ProtocolVersion = 1, Sequence = 7, Telemetry = telemetry };

        Assert.Equal(telemetry, Telemetry.Parser.ParseFrom(telemetry.ToByteArray()));
        var parsed = Envelope.Parser.ParseFrom(envelope.ToByteArray());
        Assert.Equal(envelope, parsed);
        Assert.Equal(Envelope.PayloadOneofCase.Telemetry, parsed.PayloadCase);
        // ToString prints JSON with camelCase field names.
        Assert.Contains("\"dryMass\": 3000", telemetry.ToString());
        Assert.Contains("\"sequence\": 7", envelope.ToString());

        // Setting another member of the oneof clears Telemetry, and the changed envelope still
        // round-trips.
        parsed.Heartbeat = new Heartbeat { UnixTimeMs = 5 };
        Assert.Null(parsed.Telemetry);
        Assert.Equal(parsed, Envelope.Parser.ParseFrom(parsed.ToByteArray()));
    }
}
