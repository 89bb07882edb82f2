/*
 * Holds the vehicle being streamed and the latest telemetry blocks built for it. Update is called
 * from the plugin's frame hook. It reads the shared CurrentMask and rebuilds each block only when
 * the mask has at least one of that block's bits, setting the other blocks to null. The
 * constructor also records the newest payload in the static Instance.
 */
namespace Kitten.PlayerSidePlugins.KsaProtoLink;

using global::KSA;
using Ksa.Controller;
using static KsaSharedConstants;
using static KittenProtoLink;

public partial class Payload
{
    public State.Vehicle Vehicle;

    public static Payload? Instance;

    public KinematicTelemetry? Kinematic;
    public MassTelemetry? Mass;
    public EngineTelemetry? Engine;
    public ThermalTelemetry? Thermals;
    public TransmissionTelemetry? Transmission;

    public Payload(State.Vehicle vehicle)
    {
        Instance = this;
        Vehicle = vehicle;
    }

    public void Update()
    {
        if (Vehicle is null)
            return;

        if (CurrentMask == TelemetryFieldMask.None)
        {
            Kinematic = default;
            Mass = default;
            Engine = default;
            Thermals = default;
            Transmission = default;
        }
        else
        {
            // Kinematic covers bits 0 to 8. For example, a mask of Mass | Engine (0x600) builds
            // Mass and Engine and leaves Kinematic, Thermals and Transmission null.
            Kinematic = CurrentMask.HasAny(TelemetryFieldMask.PositionEcl | TelemetryFieldMask.VelocityEcl | TelemetryFieldMask.AltitudeSurface | TelemetryFieldMask.AltitudeRadar | TelemetryFieldMask.SurfaceSpeed | TelemetryFieldMask.InertialSpeed | TelemetryFieldMask.BodyToEcl | TelemetryFieldMask.AccelerationBody | TelemetryFieldMask.AngularVelocity)
                ? GetKinematic(Vehicle, CurrentMask)
                : null;

            Mass = CurrentMask.HasAny(TelemetryFieldMask.Mass) ? GetMass(Vehicle) : null;
            Engine = CurrentMask.HasAny(TelemetryFieldMask.Engine) ? GetEngine(Vehicle) : null;
            Thermals = CurrentMask.HasAny(TelemetryFieldMask.Thermals) ? GetThermals(Vehicle) : null;
            Transmission = CurrentMask.HasAny(TelemetryFieldMask.Transmission) ? GetTransmission(Vehicle) : null;
        }
    }
}
