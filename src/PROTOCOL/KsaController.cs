#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Ksa.Controller {

/// <summary>
/// Holder for reflection information generated from ksa_controller.proto
/// </summary>
public static class KsaControllerReflection {

  #region Descriptor
  /// <summary>
  /// Assigned only inside the static constructor and never written afterwards, so every reader of
  /// Descriptor sees the same instance for the life of the process.
  /// </summary>
  private static pbr::FileDescriptor descriptor;
  /// <summary>
  /// Read-only entry point to the package's reflection data; there is no setter, and callers get
  /// the identical FileDescriptor object on every read.
  /// </summary>
  public static pbr::FileDescriptor Descriptor {
    // The runtime finishes the static constructor before this getter can run, so the field is
    // already assigned here; if that constructor threw, this access raises
    // TypeInitializationException instead of returning null.
    get { return descriptor; }
  }

  /// <summary>
  /// The runtime runs this once per process and blocks other threads until it finishes, so no
  /// locking is needed. A failure here, such as bad Base64 or descriptor bytes the library rejects,
  /// leaves the whole class unusable, and every later access to it throws the same
  /// TypeInitializationException.
  /// </summary>
  static KsaControllerReflection() {
    // The literal pieces are constants joined at compile time, so the split across lines is only
    // layout. Any change inside them must keep valid Base64 that decodes to a well-formed
    // serialized FileDescriptorProto. Otherwise FromBase64String throws FormatException, or
    // FromGeneratedCode throws while building the descriptor, in either case during type
    // initialization.
    byte[] protoBytes = global::System.Convert.FromBase64String(
      "ChRrc2FfY29udHJvbGxlci5wcm90bxIOa3NhLmNvbnRyb2xsZXIiKwoIVmVj" +
      "dG9yM2QSCQoBeBgBIAEoARIJCgF5GAIgASgBEgkKAXoYAyABKAEiLgoLVmVj" +
      "dG9yM2RJbnQSCQoBeBgBIAEoBRIJCgF5GAIgASgFEgkKAXoYAyABKAUiOQoL" +
      "UXVhdGVybmlvbmQSCQoBeBgBIAEoARIJCgF5GAIgASgBEgkKAXoYAyABKAES" +
      "CQoBdxgEIAEoASL2AgoJVGVsZW1ldHJ5EhEKCXRpbWVzdGFtcBgBIAEoARIR" +
      "Cgl2ZXNzZWxfaWQYAiABKAkSLQoFb3JiaXQYCiABKAsyHi5rc2EuY29udHJv" +
      "bGxlci5PcmJpdFRlbGVtZXRyeRI2CgpraW5lbWF0aWNzGAsgASgLMiIua3Nh" +
      "LmNvbnRyb2xsZXIuS2luZW1hdGljVGVsZW1ldHJ5EjEKB3ZlaGljbGUYDCAB" +
      "KAsyIC5rc2EuY29udHJvbGxlci5WZWhpY2xlVGVsZW1ldHJ5EjwKC2ZsaWdo" +
      "dF9jb21wGA0gASgLMicua3NhLmNvbnRyb2xsZXIuRmxpZ2h0Q29tcHV0ZXJU" +
      "ZWxlbWV0cnkSOAoMbWFudWFsX3N0YXRlGA4gASgLMiIua3NhLmNvbnRyb2xs" +
      "ZXIuTWFudWFsQ29udHJvbFN0YXRlEjEKB25hdmJhbGwYDyABKAsyIC5rc2Eu" +
      "Y29udHJvbGxlci5OYXZiYWxsVGVsZW1ldHJ5IqQBCg5PcmJpdFRlbGVtZXRy" +
      "eRIQCghhcG9hcHNpcxgBIAEoARIRCglwZXJpYXBzaXMYAiABKAESEwoLaW5j" +
      "bGluYXRpb24YAyABKAESFAoMZWNjZW50cmljaXR5GAQgASgBEiMKG2xvbmdp" +
      "dHVkZV9vZl9hc2NlbmRpbmdfbm9kZRgFIAEoARIdChVhcmd1bWVudF9vZl9w" +
      "ZXJpYXBzaXMYBiABKAEi8AIKEktpbmVtYXRpY1RlbGVtZXRyeRIuCgxwb3Np" +
      "dGlvbl9lY2wYASABKAsyGC5rc2EuY29udHJvbGxlci5WZWN0b3IzZBIuCgx2" +
      "ZWxvY2l0eV9lY2wYAiABKAsyGC5rc2EuY29udHJvbGxlci5WZWN0b3IzZBIY" +
      "ChBhbHRpdHVkZV9zdXJmYWNlGAMgASgBEhYKDmFsdGl0dWRlX3JhZGFyGAQg" +
      "ASgBEhUKDXN1cmZhY2Vfc3BlZWQYBSABKAESFgoOaW5lcnRpYWxfc3BlZWQY" +
      "BiABKAESMAoLYm9keV90b19lY2wYByABKAsyGy5rc2EuY29udHJvbGxlci5R" +
      "dWF0ZXJuaW9uZBIzChFhY2NlbGVyYXRpb25fYm9keRgIIAEoCzIYLmtzYS5j" +
      "b250cm9sbGVyLlZlY3RvcjNkEjIKEGFuZ3VsYXJfdmVsb2NpdHkYCSABKAsy" +
      "GC5rc2EuY29udHJvbGxlci5WZWN0b3IzZCJwChBWZWhpY2xlVGVsZW1ldHJ5" +
      "EisKBG1hc3MYCiABKAsyHS5rc2EuY29udHJvbGxlci5NYXNzVGVsZW1ldHJ5" +
      "Ei8KBmVuZ2luZRgLIAEoCzIfLmtzYS5jb250cm9sbGVyLkVuZ2luZVRlbGVt" +
      "ZXRyeSJ4Cg1NYXNzVGVsZW1ldHJ5EhcKD3Byb3BlbGxhbnRfbWFzcxgBIAEo" +
      "ARISCgppbmVydF9tYXNzGAIgASgBEhIKCnRvdGFsX21hc3MYAyABKAESGQoR" +
      "ZGVsdGFfdl9yZW1haW5pbmcYBCABKAESCwoDdHdyGAUgASgBIosBCg9Fbmdp" +
      "bmVUZWxlbWV0cnkSEAoIdGhyb3R0bGUYASABKAESFAoMbWluX3Rocm90dGxl" +
      "GAIgASgBEhYKDmVuZ2luZV9lbmFibGVkGAMgASgIEg4KBnRocnVzdBgEIAEo" +
      "ARIRCglmdWVsX2Zsb3cYBSABKAESFQoNbWl4dHVyZV9yYXRpbxgGIAEoASKu" +
      "AwoXRmxpZ2h0Q29tcHV0ZXJUZWxlbWV0cnkSQwoJYnVybl9tb2RlGAEgASgO" +
      "MjAua3NhLmNvbnRyb2xsZXIuRmxpZ2h0Q29tcHV0ZXJUZWxlbWV0cnkuQnVy" +
      "bk1vZGUSSwoNYXR0aXR1ZGVfbW9kZRgCIAEoDjI0LmtzYS5jb250cm9sbGVy" +
      "LkZsaWdodENvbXB1dGVyVGVsZW1ldHJ5LkF0dGl0dWRlTW9kZRIWCg5hdHRp" +
      "dHVkZV9mcmFtZRgDIAEoCRIcChRzdGFiaWxpemF0aW9uX2FjdGl2ZRgEIAEo" +
      "CBIbChNtYW51YWxfdGhydXN0X3B1bHNlGAUgASgIEhsKE2J1cm5fdGltZV9y" +
      "ZW1haW5pbmcYBiABKAESGQoRYnVybl9kdl9yZW1haW5pbmcYByABKAEiNAoI" +
      "QnVybk1vZGUSFAoQQlVSTl9NT0RFX01BTlVBTBAAEhIKDkJVUk5fTU9ERV9B" +
      "VVRPEAEiQAoMQXR0aXR1ZGVNb2RlEhgKFEFUVElUVURFX01PREVfTUFOVUFM" +
      "EAASFgoSQVRUSVRVREVfTU9ERV9BVVRPEAEiowEKEk1hbnVhbENvbnRyb2xT" +
      "dGF0ZRIRCgllbmdpbmVfb24YASABKAgSEAoIdGhyb3R0bGUYAiABKAISMQoI" +
      "cm90YXRpb24YCiABKAsyHy5rc2EuY29udHJvbGxlci5Sb3RhdGlvbkNvbnRy" +
      "b2wSNQoJdHJhbnNsYXRlGAsgASgLMiIua3NhLmNvbnRyb2xsZXIuVHJhbnNs" +
      "YXRpb25Db250cm9sIoMBCg9Sb3RhdGlvbkNvbnRyb2wSEAoIcGl0Y2hfdXAY" +
      "CiABKAgSEgoKcGl0Y2hfZG93bhgLIAEoCBIQCgh5YXdfbGVmdBgMIAEoCBIR" +
      "Cgl5YXdfcmlnaHQYDSABKAgSEQoJcm9sbF9sZWZ0GA4gASgIEhIKCnJvbGxf" +
      "cmlnaHQYDyABKAgiqgEKElRyYW5zbGF0aW9uQ29udHJvbBIZChF0cmFuc2xh" +
      "dGVfZm9yd2FyZBgQIAEoCBIaChJ0cmFuc2xhdGVfYmFja3dhcmQYESABKAgS" +
      "FgoOdHJhbnNsYXRlX2xlZnQYEiABKAgSFwoPdHJhbnNsYXRlX3JpZ2h0GBMg" +
      "ASgIEhQKDHRyYW5zbGF0ZV91cBgUIAEoCBIWCg50cmFuc2xhdGVfZG93bhgV" +
      "IAEoCCKnBgoQTmF2YmFsbFRlbGVtZXRyeRI1CgVmcmFtZRgBIAEoDjImLmtz" +
      "YS5jb250cm9sbGVyLk5hdmJhbGxUZWxlbWV0cnkuRnJhbWUSNAoPbmF2YmFs" +
      "bF90b19ib2R5GAIgASgLMhsua3NhLmNvbnRyb2xsZXIuUXVhdGVybmlvbmQS" +
      "NQoTYXR0aXR1ZGVfYW5nbGVzX2RlZxgDIAEoCzIYLmtzYS5jb250cm9sbGVy" +
      "LlZlY3RvcjNkEjQKEmF0dGl0dWRlX3JhdGVzX3JhZBgEIAEoCzIYLmtzYS5j" +
      "b250cm9sbGVyLlZlY3RvcjNkEi4KDHByb2dyYWRlX2RpchgKIAEoCzIYLmtz" +
      "YS5jb250cm9sbGVyLlZlY3RvcjNkEjAKDnJldHJvZ3JhZGVfZGlyGAsgASgL" +
      "Mhgua3NhLmNvbnRyb2xsZXIuVmVjdG9yM2QSMAoOcmFkaWFsX291dF9kaXIY" +
      "DCABKAsyGC5rc2EuY29udHJvbGxlci5WZWN0b3IzZBIvCg1yYWRpYWxfaW5f" +
      "ZGlyGA0gASgLMhgua3NhLmNvbnRyb2xsZXIuVmVjdG9yM2QSLAoKbm9ybWFs" +
      "X2RpchgOIAEoCzIYLmtzYS5jb250cm9sbGVyLlZlY3RvcjNkEjAKDmFudGlu" +
      "b3JtYWxfZGlyGA8gASgLMhgua3NhLmNvbnRyb2xsZXIuVmVjdG9yM2QSLAoK" +
      "dGFyZ2V0X2RpchgQIAEoCzIYLmtzYS5jb250cm9sbGVyLlZlY3RvcjNkEjEK" +
      "D2FudGlfdGFyZ2V0X2RpchgRIAEoCzIYLmtzYS5jb250cm9sbGVyLlZlY3Rv" +
      "cjNkEi4KDG1hbmV1dmVyX2RpchgSIAEoCzIYLmtzYS5jb250cm9sbGVyLlZl" +
      "Y3RvcjNkIoIBCgVGcmFtZRIRCg1GUkFNRV9VTktOT1dOEAASEQoNRlJBTUVf" +
      "RUNMQk9EWRABEhEKDUZSQU1FX0VOVUJPRFkQAhIOCgpGUkFNRV9MVkxIEAMS" +
      "EQoNRlJBTUVfVkxGQk9EWRAEEg0KCUZSQU1FX1RHVBAFEg4KCkZSQU1FX0JV" +
      "Uk4QBiKhAQoUTWFudWFsQ29udHJvbENvbW1hbmQSEQoJdGltZXN0YW1wGAEg" +
      "ASgBEhEKCXZlc3NlbF9pZBgCIAEoCRIzCgdjb21tYW5kGAMgASgLMiIua3Nh" +
      "LmNvbnRyb2xsZXIuTWFudWFsQ29udHJvbFN0YXRlEi4KB2FjdGlvbnMYBCAD" +
      "KA4yHS5rc2EuY29udHJvbGxlci5Db250cm9sQWN0aW9uIiEKCUhlYXJ0YmVh" +
      "dBIUCgx1bml4X3RpbWVfbXMYASABKAQi2wEKCEVudmVsb3BlEhgKEHByb3Rv" +
      "Y29sX3ZlcnNpb24YASABKA0SEAoIc2VxdWVuY2UYAiABKA0SLgoJdGVsZW1l" +
      "dHJ5GAogASgLMhkua3NhLmNvbnRyb2xsZXIuVGVsZW1ldHJ5SAASOAoIY29u" +
      "dHJvbHMYCyABKAsyJC5rc2EuY29udHJvbGxlci5NYW51YWxDb250cm9sQ29t" +
      "bWFuZEgAEi4KCWhlYXJ0YmVhdBgMIAEoCzIZLmtzYS5jb250cm9sbGVyLkhl" +
      "YXJ0YmVhdEgAQgkKB3BheWxvYWQqogEKDUNvbnRyb2xBY3Rpb24SFwoTQ09O" +
      "VFJPTF9BQ1RJT05fTk9ORRAAEicKI0NPTlRST0xfQUNUSU9OX1RPR0dMRV9T" +
      "VEFCSUxJWkFUSU9OEAESJwojQ09OVFJPTF9BQ1RJT05fVE9HR0xFX01BTlVB" +
      "TF9USFJVU1QQAhImCiJDT05UUk9MX0FDVElPTl9SRVNFVF9OQVZCQUxMX0ZS" +
      "QU1FEANiBnByb3RvMw==");
    // The empty FileDescriptor array means the descriptor is built with no dependencies on other
    // proto files. The outer GeneratedClrTypeInfo lists ControlAction as the only top-level enum,
    // passes null for extensions, and then gives one entry per message, seventeen in all. The
    // library pairs these entries with the descriptor's messages by position, and each name array
    // with that message's fields by position. Reordering an entry or a name without matching the
    // descriptor bytes therefore binds fields to the wrong properties or fails the build.
    // FlightComputerTelemetry and NavballTelemetry also register their nested enums, and Envelope
    // names one oneof, Payload.
    descriptor = pbr::FileDescriptor.FromGeneratedCode(protoBytes,
        new pbr::FileDescriptor[] { },
        new pbr::GeneratedClrTypeInfo(new[] {typeof(global::Ksa.Controller.ControlAction), }, null, new pbr::GeneratedClrTypeInfo[] {
          new pbr::GeneratedClrTypeInfo(typeof(global::Ksa.Controller.Vector3d), global::Ksa.Controller.Vector3d.Parser, new[]{ "X", "Y", "Z" }, null, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::Ksa.Controller.Vector3dInt), global::Ksa.Controller.Vector3dInt.Parser, new[]{ "X", "Y", "Z" }, null, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::Ksa.Controller.Quaterniond), global::Ksa.Controller.Quaterniond.Parser, new[]{ "X", "Y", "Z", "W" }, null, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::Ksa.Controller.Telemetry), global::Ksa.Controller.Telemetry.Parser, new[]{ "Timestamp", "VesselId", "Orbit", "Kinematics", "Vehicle", "FlightComp", "ManualState", "Navball" }, null, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::Ksa.Controller.OrbitTelemetry), global::Ksa.Controller.OrbitTelemetry.Parser, new[]{ "Apoapsis", "Periapsis", "Inclination", "Eccentricity", "LongitudeOfAscendingNode", "ArgumentOfPeriapsis" }, null, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::Ksa.Controller.KinematicTelemetry), global::Ksa.Controller.KinematicTelemetry.Parser, new[]{ "PositionEcl", "VelocityEcl", "AltitudeSurface", "AltitudeRadar", "SurfaceSpeed", "InertialSpeed", "BodyToEcl", "AccelerationBody", "AngularVelocity" }, null, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::Ksa.Controller.VehicleTelemetry), global::Ksa.Controller.VehicleTelemetry.Parser, new[]{ "Mass", "Engine" }, null, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::Ksa.Controller.MassTelemetry), global::Ksa.Controller.MassTelemetry.Parser, new[]{ "PropellantMass", "InertMass", "TotalMass", "DeltaVRemaining", "Twr" }, null, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::Ksa.Controller.EngineTelemetry), global::Ksa.Controller.EngineTelemetry.Parser, new[]{ "Throttle", "MinThrottle", "EngineEnabled", "Thrust", "FuelFlow", "MixtureRatio" }, null, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::Ksa.Controller.FlightComputerTelemetry), global::Ksa.Controller.FlightComputerTelemetry.Parser, new[]{ "BurnMode", "AttitudeMode", "AttitudeFrame", "StabilizationActive", "ManualThrustPulse", "BurnTimeRemaining", "BurnDvRemaining" }, null, new[]{ typeof(global::Ksa.Controller.FlightComputerTelemetry.Types.BurnMode), typeof(global::Ksa.Controller.FlightComputerTelemetry.Types.AttitudeMode) }, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::Ksa.Controller.ManualControlState), global::Ksa.Controller.ManualControlState.Parser, new[]{ "EngineOn", "Throttle", "Rotation", "Translate" }, null, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::Ksa.Controller.RotationControl), global::Ksa.Controller.RotationControl.Parser, new[]{ "PitchUp", "PitchDown", "YawLeft", "YawRight", "RollLeft", "RollRight" }, null, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::Ksa.Controller.TranslationControl), global::Ksa.Controller.TranslationControl.Parser, new[]{ "TranslateForward", "TranslateBackward", "TranslateLeft", "TranslateRight", "TranslateUp", "TranslateDown" }, null, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::Ksa.Controller.NavballTelemetry), global::Ksa.Controller.NavballTelemetry.Parser, new[]{ "Frame", "NavballToBody", "AttitudeAnglesDeg", "AttitudeRatesRad", "ProgradeDir", "RetrogradeDir", "RadialOutDir", "RadialInDir", "NormalDir", "AntinormalDir", "TargetDir", "AntiTargetDir", "ManeuverDir" }, null, new[]{ typeof(global::Ksa.Controller.NavballTelemetry.Types.Frame) }, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::Ksa.Controller.ManualControlCommand), global::Ksa.Controller.ManualControlCommand.Parser, new[]{ "Timestamp", "VesselId", "Command", "Actions" }, null, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::Ksa.Controller.Heartbeat), global::Ksa.Controller.Heartbeat.Parser, new[]{ "UnixTimeMs" }, null, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::Ksa.Controller.Envelope), global::Ksa.Controller.Envelope.Parser, new[]{ "ProtocolVersion", "Sequence", "Telemetry", "Controls", "Heartbeat" }, new[]{ "Payload" }, null, null, null)
        }));
  }
  #endregion

}
}
#endregion Designer generated code
