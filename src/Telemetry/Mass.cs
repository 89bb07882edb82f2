/*
 * Builds the mass block from the vehicle and copies every field whatever the mask is; the RCS
 * mass-rate vector is copied one component at a time, and RcsCapacity takes
 * RcsCapacityAngularVelocity.
 */
namespace Kitten.PlayerSidePlugins.KsaProtoLink;

using global::KSA;
using Ksa.Controller;

public partial class Payload
{
    public static MassTelemetry GetMass(State.Vehicle v)
    {
        return new MassTelemetry
        {
            DryMass = v.DryMass,
            WetMass = v.WetMass,
            MassRate = v.MassRate,
            HeatCapacity = v.HeatCapacity,

            RcsMassRate = new Vector3d
            {
                X = v.RcsMassRate.X,
                Y = v.RcsMassRate.Y,
                Z = v.RcsMassRate.Z,
            },

            RcsMassRateAv = v.RcsMassRateAv,
            RcsCapacity = v.RcsCapacityAngularVelocity
        };
    }
}
