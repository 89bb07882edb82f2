/*
 * Builds the thermal block as a ThermalTelemetry with no fields assigned.
 */
namespace Kitten.PlayerSidePlugins.KsaProtoLink;

using global::KSA;
using Ksa.Controller;

public partial class Payload
{
    public static ThermalTelemetry? GetThermals(State.Vehicle v)
    {
        return new ThermalTelemetry
        {
        };
    }
}
