/*
 * Holds shared constants: the frame strides, the priority of attach jobs and the telemetry field
 * bit flags.
 */
namespace Kitten.PlayerSidePlugins.KsaProtoLink;

public class KsaSharedConstants
{
    public const int TelemetryPollFrameStride = 5;
    public const int TelemetryPublishFrameStride = 15;
    /// <summary>
    /// This works out to 5010, which is above MaxTelemetryPriority, so attach jobs dequeue before
    /// any job queued at 5000 or lower.
    /// </summary>
    public const int AttachCommandPriority = GrpcCommandService.MaxTelemetryPriority + 10;

    [Flags]
    public enum TelemetryFieldMask : uint
    {
        None = 0,
        PositionEcl = 1u << 0,
        VelocityEcl = 1u << 1,
        AltitudeSurface = 1u << 2,
        AltitudeRadar = 1u << 3,
        SurfaceSpeed = 1u << 4,
        InertialSpeed = 1u << 5,
        BodyToEcl = 1u << 6,
        AccelerationBody = 1u << 7,
        AngularVelocity = 1u << 8,
        Mass = 1u << 9,
        Engine = 1u << 10,
        Thermals = 1u << 11,
        Transmission = 1u << 12,
    }
}
