namespace Kitten.PlayerSidePlugins.KsaProtoLink;

using global::KSA;
using Google.Protobuf;
using Ksa.Controller;

public static class KsaProtoLink
{
    public const int DefaultPort = 50051;
}
