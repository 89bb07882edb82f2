/*
 * Builds the engine telemetry block from the vehicle's three autopilot throttle values, main,
 * lateral and forward, copied as they are.
 */
namespace Kitten.PlayerSidePlugins.KsaProtoLink;

using global::KSA;
using Ksa.Controller;

public partial class Payload
{
    public static EngineTelemetry GetEngine(State.Vehicle v)
    {
        return new EngineTelemetry
        {
            MainThrottle = v.AutopilotMainThrottle,
            LateralThrottle = v.AutopilotLateralThrottle,
            ForwardThrottle = v.AutopilotForwardThrottle,
        };
    }
}
