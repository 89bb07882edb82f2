/*
 * Harmony prefix that stands in for the TelemetryMaskChanged member of Host.Events. It calls the
 * non-public static field of that name with the value when the field holds an
 * Action<TelemetryFieldMask>, then returns false so the original member never runs.
 */
namespace Plugins;

using System.Reflection;
using HarmonyLib;
using Ksa.Controller;
using Kitten.PlayerSidePlugins.KsaProtoLink;
using static Kitten.PlayerSidePlugins.KsaProtoLink.KsaSharedConstants;
using static Kitten.PlayerSidePlugins.KsaProtoLink.KittenProtoLink;

[HarmonyPatch(typeof(StarMap.API.Host.Events), "TelemetryMaskChanged")]
public static class TelemetryMaskChangedPatch
{
    public static bool Prefix(TelemetryFieldMask value)
    {
        FieldInfo? globalHandler = typeof(StarMap.API.Host.Events).GetField("TelemetryMaskChanged", BindingFlags.Static | BindingFlags.NonPublic);
        if (globalHandler?.GetValue(null) is Action<TelemetryFieldMask> action)
            action(value);
        return false;
    }
}
