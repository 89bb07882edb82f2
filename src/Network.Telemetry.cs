/*
 * Checks a requested telemetry mask, applies it through the host and attaches to the controlled
 * vehicle, then answers with the accepted mask or an error.
 */
namespace Kitten.PlayerSidePlugins.KsaProtoLink;

using Ksa.Controller;
using StarMap.API;
using static KsaSharedConstants;
using static KittenProtoLink;

public static partial class ExtendedNetwork
{
	public static Response DoAttachSafe(Request request)
	{
    var mask = (uint)request.TelemetryMask.Mask;
		// The limit is (4096 << 1) - 1 = 8191, so 8192 or any higher bit is refused.
		if (mask is > ((uint)TelemetryFieldMask.Transmission<<1) - 1)
			return new Response
			{
				Ok = false,
				Error = ResponseError.InvalidMask,
			};

		var reportedMask = (TelemetryFieldMask)mask;
		if (Host.Events.SetTelemetryMask(reportedMask))
		{
			DoAttach();
			return new Response
			{
				Ok = true,
				TelemetryMask = new SubscribeTelemetryMaskResponse
				{
					Mask = (ulong)reportedMask,
				}
			};
		}

		return new Response
		{
			Ok = false,
			Error = ResponseError.NoSaveLoadedYet,
		};
	}
}
