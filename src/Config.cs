/*
 * Holds a fixed brightness multiplier that is copied into transmission telemetry.
 */
namespace Kitten.PlayerSidePlugins.KsaProtoLink;

public static class Config
{
    public const double TileBrightnessMultiplier = 1;
}
