// Stand-in for the StarMap mod loader (StarMap.API), which can't be had here: the plugin interface
// and the host state and events that KittenProtoLink uses.
namespace StarMap.API;

using KSA;
using static Kitten.PlayerSidePlugins.KsaProtoLink.KsaSharedConstants;

public interface IPlayerSidePlugin
{
    void Initialize();
    void BeforeFixedUpdate();
    void AfterFixedUpdate();
    void Shutdown();
}

public static class Host
{
    // The fixed-update count, advanced by the host.
    public static ulong Frame { get; set; }

    public static string InstallFolder { get; set; } = "";

    public static class Events
    {
        public static event Action<TelemetryFieldMask>? TelemetryMaskChanged;

        // False while no save is loaded; otherwise raises TelemetryMaskChanged with the mask.
        public static bool SetTelemetryMask(TelemetryFieldMask mask)
        {
            if (Game.ControlledVehicle is null)
                return false;
            TelemetryMaskChanged?.Invoke(mask);
            return true;
        }
    }
}
