/*
 * Builds the kinematic block from a vehicle, filling each field only when its own flag is in the
 * mask. Vector and quaternion fields stay null when their flag is off, and scalar fields are set
 * to 0. The serializer skips zeros, so a disabled field and a real zero both reach the client as
 * absent.
 */
namespace Kitten.PlayerSidePlugins.KsaProtoLink;

using global::KSA;
using Ksa.Controller;

public partial class Payload
{
    /// <summary>
    /// Each flag is a single bit, so HasFlag tests exactly that bit; for example, a mask of 0x21
    /// fills only PositionEcl and InertialSpeed.
    /// </summary>
    public static KinematicTelemetry GetKinematic(State.Vehicle v, KsaSharedConstants.TelemetryFieldMask mask)
    {
        // InertialSpeed is computed as the length of VelocityEcl, not read from the vehicle, and
        // BodyToEcl copies the orientation of the pose in PositionEclToBodyInterpolated.
        return new KinematicTelemetry
        {
            PositionEcl = mask.HasFlag(KsaSharedConstants.TelemetryFieldMask.PositionEcl)
                ? new Vector3d
                {
                    X = v.PositionEcl.X,
                    Y = v.PositionEcl.Y,
                    Z = v.PositionEcl.Z,
                }
            : null,

            VelocityEcl = mask.HasFlag(KsaSharedConstants.TelemetryFieldMask.VelocityEcl)
                ? new Vector3d
                {
                    X = v.VelocityEcl.X,
                    Y = v.VelocityEcl.Y,
                    Z = v.VelocityEcl.Z,
                }
            : null,

            AltitudeSurface = mask.HasFlag(KsaSharedConstants.TelemetryFieldMask.AltitudeSurface) ? v.AltitudeAsl : 0,
            AltitudeRadar = mask.HasFlag(KsaSharedConstants.TelemetryFieldMask.AltitudeRadar) ? v.AltitudeRadar : 0,
            SurfaceSpeed = mask.HasFlag(KsaSharedConstants.TelemetryFieldMask.SurfaceSpeed) ? v.SurfaceSpeed : 0,
            InertialSpeed = mask.HasFlag(KsaSharedConstants.TelemetryFieldMask.InertialSpeed) ? v.VelocityEcl.Length() : 0,

            BodyToEcl = mask.HasFlag(KsaSharedConstants.TelemetryFieldMask.BodyToEcl)
                ? new Quaterniond
                {
                    X = v.PositionEclToBodyInterpolated.Pose.Orientation.X,
                    Y = v.PositionEclToBodyInterpolated.Pose.Orientation.Y,
                    Z = v.PositionEclToBodyInterpolated.Pose.Orientation.Z,
                    W = v.PositionEclToBodyInterpolated.Pose.Orientation.W,
                }
            : null,

            AccelerationBody = mask.HasFlag(KsaSharedConstants.TelemetryFieldMask.AccelerationBody)
                ? new Vector3d
                {
                    X = v.AccelerationBody.X,
                    Y = v.AccelerationBody.Y,
                    Z = v.AccelerationBody.Z,
                }
            : null,

            AngularVelocity = mask.HasFlag(KsaSharedConstants.TelemetryFieldMask.AngularVelocity)
                ? new Vector3d
                {
                    X = v.AngularVelocity.X,
                    Y = v.AngularVelocity.Y,
                    Z = v.AngularVelocity.Z,
                }
            : null,
        };
    }
}
