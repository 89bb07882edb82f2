// Example host: stands in for the game and StarMap with the stand-ins in stubs/. It loads a save, starts
// KittenProtoLink and runs fixed updates at about 60 a second until Ctrl+C.
using Kitten.PlayerSidePlugins.KsaProtoLink;
using KSA;
using StarMap.API;

Host.InstallFolder = AppContext.BaseDirectory;
Game.ControlledVehicle = new State.Vehicle
{
    AutopilotMainThrottle = 0.8,
    AutopilotLateralThrottle = 0.1,
    AutopilotForwardThrottle = 0.2,
    AltitudeAsl = 120_000,
    AltitudeRadar = 119_400,
    SurfaceSpeed = 2_250,
    DryMass = 4_500,
    WetMass = 12_000,
    MassRate = 15,
    HeatCapacity = 850,
    RcsMassRateAv = 0.2,
    RcsCapacityAngularVelocity = 0.6,
    PositionEcl = new(6_920_000, 150_000, 10_000),
    VelocityEcl = new(-160, 7_600, 12),
    AccelerationBody = new(0.2, 0.1, 11.5),
    AngularVelocity = new(0.001, 0.002, 0.003),
    RcsMassRate = new(0.05, 0.04, 0.03),
    PositionEclToBodyInterpolated = new(new Pose(new DoubleQuat(0.1, 0.2, 0.3, 0.927))),
};

var plugin = new KittenProtoLink();
plugin.Initialize();

using var stop = new ManualResetEventSlim();
Console.CancelKeyPress += (_, e) => { e.Cancel = true; stop.Set(); };
while (!stop.Wait(TimeSpan.FromSeconds(1.0 / 60)))
{
    plugin.BeforeFixedUpdate();
    plugin.AfterFixedUpdate();
    Host.Frame++;
}

plugin.Shutdown();
return 0;
