/*
 * Holds the default server port and a flag test that is true when the two masks share at least one
 * bit.
 */
namespace Kitten.PlayerSidePlugins.KsaProtoLink;

using global::KSA;
using Google.Protobuf;
using Ksa.Controller;

public static class KsaProtoLink
{
    public const int DefaultPort = 50051;

    public static bool HasAny(this KsaSharedConstants.TelemetryFieldMask mask, KsaSharedConstants.TelemetryFieldMask flags) => (mask & flags) != 0;
}
