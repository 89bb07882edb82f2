// Stand-in for the game Kitten Space Agency (KSA), which can't be had here: only the members that
// KittenProtoLink reads, as plain values that the host (or a test) sets.
namespace KSA;

public readonly record struct Double3(double X, double Y, double Z)
{
    public double Length() => Math.Sqrt(X * X + Y * Y + Z * Z);
}

public readonly record struct DoubleQuat(double X, double Y, double Z, double W);

public readonly record struct Pose(DoubleQuat Orientation);

public readonly record struct Transform(Pose Pose);

public static class State
{
    public class Vehicle
    {
        public double AutopilotMainThrottle { get; set; }
        public double AutopilotLateralThrottle { get; set; }
        public double AutopilotForwardThrottle { get; set; }
        public double AltitudeAsl { get; set; }
        public double AltitudeRadar { get; set; }
        public double SurfaceSpeed { get; set; }
        public double DryMass { get; set; }
        public double WetMass { get; set; }
        public double MassRate { get; set; }
        public double HeatCapacity { get; set; }
        public double RcsMassRateAv { get; set; }
        public double RcsCapacityAngularVelocity { get; set; }

        public Double3 PositionEcl { get; set; }
        public Double3 VelocityEcl { get; set; }
        public Double3 AccelerationBody { get; set; }
        public Double3 AngularVelocity { get; set; }
        public Double3 RcsMassRate { get; set; }

        public Transform PositionEclToBodyInterpolated { get; set; }

        public Double3 GetPosition() => PositionEcl;
    }
}

public static class Game
{
    // Null until a save is loaded.
    public static State.Vehicle? ControlledVehicle { get; set; }
}
