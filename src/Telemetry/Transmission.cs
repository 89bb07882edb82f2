/*
 * Builds the transmission block from tile and image paths under the install folder, a tile
 * resolution of 256, the configured brightness and a level of detail chosen from the length of the
 * vehicle's position vector.
 */
namespace Kitten.PlayerSidePlugins.KsaProtoLink;

using global::KSA;
using Ksa.Controller;
using StarMap.API;
using Path = System.IO.Path;

public partial class Payload
{
    public static TransmissionTelemetry GetTransmission(State.Vehicle v)
    {
        return new TransmissionTelemetry
        {
            TilesPath = Path.Combine(Host.InstallFolder, "Content/Images/SDF"),
            TileResolution = 256,
            WebpPath = Host.InstallFolder,
            UseNativeImpls = false,
            LodLevel = GetLodLevel(v.GetPosition().Length()),
            TileBrightnessMultiplier = Config.TileBrightnessMultiplier,
        };
    }

    public static int? GetLodLevel(double distanceMeters)
    {
        // For example, 10,000,000 m is 10,000 km: |10000 - 4820.05| - 4057.42 ≈ 1122.5, log10 ≈
        // 3.05, so the magnitude is 3 and the level is 9; a negative d returns null.
        double d = Math.Abs(distanceMeters / 1000.0 - 4820.0466180138855) - 4057.4200000003727;
        if (d < 0)
            return null;

        // A positive d under about 31.6 gives 5, under 316 gives 7, under 3162 gives 9, under
        // 31623 gives 11, and anything larger gives 13.
        int magnitude = Math.Clamp((int)Math.Round(Math.Log10(d)), 0, 5);
        int result;

        switch (magnitude)
        {
            case 0:
                result = 5;
                break;
            case 1:
                result = 5;
                break;
            case 2:
                result = 7;
                break;
            case 3:
                result = 9;
                break;
            case 4:
                result = 11;
                break;
            default:
                result = 13;
                break;
        }

        return result;
    }
}
