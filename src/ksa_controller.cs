/*
 * Defines two protobuf messages over Google.Protobuf: KinematicTelemetry, with nine position,
 * motion and attitude fields, and VehicleTelemetry, which wraps mass and engine sub-blocks. Each
 * class keeps its values in private backing fields and holds on to fields it does not recognize.
 * WriteTo and MergeFrom(CodedInputStream) hand off to the library, which calls back into the
 * explicit IBufferMessage methods that do the encoding and decoding. Only non-default values are
 * written. CalculateSize has to count exactly the bytes InternalWriteTo emits, because a nested
 * message is length-prefixed with that size.
 */
#nullable disable
namespace Ksa.Controller;

using Google.Protobuf;
using Google.Protobuf.Collections;
using Google.Protobuf.Reflection;

[System.Diagnostics.DebuggerDisplay("{ToString(),nq}")]
public sealed class KinematicTelemetry : IMessage<KinematicTelemetry>, IBufferMessage
{
    /// <summary>
    /// Wire tags used below are (field number &lt;&lt; 3) | wire type: field 1 as a nested message
    /// (type 2) gives 10, field 3 as a double (type 1) gives 25, field 9 as a message gives 74.
    /// </summary>
    public const int PositionEclFieldNumber = 1;
    public const int VelocityEclFieldNumber = 2;
    public const int AltitudeSurfaceFieldNumber = 3;
    public const int AltitudeRadarFieldNumber = 4;
    public const int SurfaceSpeedFieldNumber = 5;
    public const int InertialSpeedFieldNumber = 6;
    public const int BodyToEclFieldNumber = 7;
    public const int AccelerationBodyFieldNumber = 8;
    public const int AngularVelocityFieldNumber = 9;

    /// <summary>
    /// One parser instance is shared by every caller and starts each parse from an empty message.
    /// </summary>
    private static readonly MessageParser<KinematicTelemetry> _parser = new(() => new KinematicTelemetry());

    /// <summary>
    /// Collects wire fields that have no case in InternalMergeFrom, so they are written back out
    /// unchanged and count in Equals, GetHashCode and CalculateSize.
    /// </summary>
    private UnknownFieldSet _unknownFields;
    private Vector3d positionEcl_;
    private Vector3d velocityEcl_;
    private double altitudeSurface_;
    private double altitudeRadar_;
    private double surfaceSpeed_;
    private double inertialSpeed_;
    private Quaterniond bodyToEcl_;
    private Vector3d accelerationBody_;
    private Vector3d angularVelocity_;

    public static MessageParser<KinematicTelemetry> Parser => _parser;

    /// <summary>
    /// The type is looked up by its position in the file descriptor's message list, so index 5 must
    /// match where this message sits in the schema.
    /// </summary>
    public static MessageDescriptor Descriptor => KsaControllerReflection.Descriptor.MessageTypes[5];

    MessageDescriptor IMessage.Descriptor => Descriptor;

    public KinematicTelemetry()
    {
    }

    /// <summary>
    /// Makes a deep copy: nested vectors and the quaternion are cloned, so editing the copy's
    /// sub-messages leaves the source alone, and doubles copy by value.
    /// </summary>
    public KinematicTelemetry(KinematicTelemetry other) : this()
    {
        positionEcl_ = other.positionEcl_?.Clone();
        velocityEcl_ = other.velocityEcl_?.Clone();
        altitudeSurface_ = other.altitudeSurface_;
        altitudeRadar_ = other.altitudeRadar_;
        surfaceSpeed_ = other.surfaceSpeed_;
        inertialSpeed_ = other.inertialSpeed_;
        bodyToEcl_ = other.bodyToEcl_?.Clone();
        accelerationBody_ = other.accelerationBody_?.Clone();
        angularVelocity_ = other.angularVelocity_?.Clone();
        _unknownFields = UnknownFieldSet.Clone(other._unknownFields);
    }

    /// <summary>
    /// Deep clone through the copy constructor.
    /// </summary>
    public KinematicTelemetry Clone() => new(this);

    /// <summary>
    /// Assigning null removes the field, and it is then left out when the message is written.
    /// </summary>
    public Vector3d PositionEcl
    {
        get => positionEcl_;
        set => positionEcl_ = value;
    }

    public Vector3d VelocityEcl
    {
        get => velocityEcl_;
        set => velocityEcl_ = value;
    }

    /// <summary>
    /// A value of 0 is treated as absent and is not written, so after a round trip it reads back as
    /// 0.
    /// </summary>
    public double AltitudeSurface
    {
        get => altitudeSurface_;
        set => altitudeSurface_ = value;
    }

    public double AltitudeRadar
    {
        get => altitudeRadar_;
        set => altitudeRadar_ = value;
    }

    public double SurfaceSpeed
    {
        get => surfaceSpeed_;
        set => surfaceSpeed_ = value;
    }

    public double InertialSpeed
    {
        get => inertialSpeed_;
        set => inertialSpeed_ = value;
    }

    public Quaterniond BodyToEcl
    {
        get => bodyToEcl_;
        set => bodyToEcl_ = value;
    }

    public Vector3d AccelerationBody
    {
        get => accelerationBody_;
        set => accelerationBody_ = value;
    }

    public Vector3d AngularVelocity
    {
        get => angularVelocity_;
        set => angularVelocity_ = value;
    }

    /// <summary>
    /// A non-KinematicTelemetry argument becomes null through the as cast and compares unequal.
    /// </summary>
    public override bool Equals(object other) => Equals(other as KinematicTelemetry);

    /// <summary>
    /// Doubles compare by bit pattern, so two identical NaNs are equal but 0.0 and -0.0 are not;
    /// nested messages compare by value through their own Equals, with two nulls counting as equal.
    /// </summary>
    public bool Equals(KinematicTelemetry other)
    {
        if (other is null)
            return false;
        if (ReferenceEquals(other, this))
            return true;

        var doubles = ProtobufEqualityComparers.BitwiseDoubleEqualityComparer;
        return object.Equals(PositionEcl, other.PositionEcl)
            && object.Equals(VelocityEcl, other.VelocityEcl)
            && doubles.Equals(AltitudeSurface, other.AltitudeSurface)
            && doubles.Equals(AltitudeRadar, other.AltitudeRadar)
            && doubles.Equals(SurfaceSpeed, other.SurfaceSpeed)
            && doubles.Equals(InertialSpeed, other.InertialSpeed)
            && object.Equals(BodyToEcl, other.BodyToEcl)
            && object.Equals(AccelerationBody, other.AccelerationBody)
            && object.Equals(AngularVelocity, other.AngularVelocity)
            && object.Equals(_unknownFields, other._unknownFields);
    }

    /// <summary>
    /// XORs the hashes of the fields that are set, starting from 1; fields at their default are
    /// skipped, so a message with nothing set and no unknown fields hashes to 1.
    /// </summary>
    public override int GetHashCode()
    {
        var doubles = ProtobufEqualityComparers.BitwiseDoubleEqualityComparer;
        int hash = 1;
        if (positionEcl_ != null) hash ^= PositionEcl.GetHashCode();
        if (velocityEcl_ != null) hash ^= VelocityEcl.GetHashCode();
        if (AltitudeSurface != 0d) hash ^= doubles.GetHashCode(AltitudeSurface);
        if (AltitudeRadar != 0d) hash ^= doubles.GetHashCode(AltitudeRadar);
        if (SurfaceSpeed != 0d) hash ^= doubles.GetHashCode(SurfaceSpeed);
        if (InertialSpeed != 0d) hash ^= doubles.GetHashCode(InertialSpeed);
        if (bodyToEcl_ != null) hash ^= BodyToEcl.GetHashCode();
        if (accelerationBody_ != null) hash ^= AccelerationBody.GetHashCode();
        if (angularVelocity_ != null) hash ^= AngularVelocity.GetHashCode();
        if (_unknownFields != null) hash ^= _unknownFields.GetHashCode();
        return hash;
    }

    /// <summary>
    /// Gives the message's JSON form for diagnostics and the debugger display.
    /// </summary>
    public override string ToString() => JsonFormatter.ToDiagnosticString(this);

    /// <summary>
    /// The library calls back into InternalWriteTo below.
    /// </summary>
    public void WriteTo(CodedOutputStream output) => output.WriteRawMessage(this);

    /// <summary>
    /// Writes fields in field-number order and skips null messages and zero doubles; -0.0 compares
    /// equal to 0d, so it is skipped as well and reads back as 0.
    /// </summary>
    void IBufferMessage.InternalWriteTo(ref WriteContext output)
    {
        if (positionEcl_ != null)
        {
            output.WriteRawTag(10);
            output.WriteMessage(PositionEcl);
        }
        if (velocityEcl_ != null)
        {
            output.WriteRawTag(18);
            output.WriteMessage(VelocityEcl);
        }
        if (AltitudeSurface != 0d)
        {
            output.WriteRawTag(25);
            output.WriteDouble(AltitudeSurface);
        }
        if (AltitudeRadar != 0d)
        {
            output.WriteRawTag(33);
            output.WriteDouble(AltitudeRadar);
        }
        if (SurfaceSpeed != 0d)
        {
            output.WriteRawTag(41);
            output.WriteDouble(SurfaceSpeed);
        }
        if (InertialSpeed != 0d)
        {
            output.WriteRawTag(49);
            output.WriteDouble(InertialSpeed);
        }
        if (bodyToEcl_ != null)
        {
            output.WriteRawTag(58);
            output.WriteMessage(BodyToEcl);
        }
        if (accelerationBody_ != null)
        {
            output.WriteRawTag(66);
            output.WriteMessage(AccelerationBody);
        }
        if (angularVelocity_ != null)
        {
            output.WriteRawTag(74);
            output.WriteMessage(AngularVelocity);
        }
        if (_unknownFields != null)
            _unknownFields.WriteTo(ref output);
    }

    /// <summary>
    /// Each field costs one tag byte, since every tag here is below 128; a double adds 8 bytes and
    /// a message adds its length-prefixed size, so a message with only AltitudeSurface set is 9
    /// bytes.
    /// </summary>
    public int CalculateSize()
    {
        int size = 0;
        if (positionEcl_ != null) size += 1 + CodedOutputStream.ComputeMessageSize(PositionEcl);
        if (velocityEcl_ != null) size += 1 + CodedOutputStream.ComputeMessageSize(VelocityEcl);
        if (AltitudeSurface != 0d) size += 1 + 8;
        if (AltitudeRadar != 0d) size += 1 + 8;
        if (SurfaceSpeed != 0d) size += 1 + 8;
        if (InertialSpeed != 0d) size += 1 + 8;
        if (bodyToEcl_ != null) size += 1 + CodedOutputStream.ComputeMessageSize(BodyToEcl);
        if (accelerationBody_ != null) size += 1 + CodedOutputStream.ComputeMessageSize(AccelerationBody);
        if (angularVelocity_ != null) size += 1 + CodedOutputStream.ComputeMessageSize(AngularVelocity);
        if (_unknownFields != null) size += _unknownFields.CalculateSize();
        return size;
    }

    /// <summary>
    /// Nested messages are merged field by field into an existing or newly created instance, while
    /// a scalar replaces this value only when the other's value is nonzero; a null argument changes
    /// nothing.
    /// </summary>
    public void MergeFrom(KinematicTelemetry other)
    {
        if (other is null)
            return;

        if (other.positionEcl_ != null)
        {
            PositionEcl ??= new Vector3d();
            PositionEcl.MergeFrom(other.PositionEcl);
        }
        if (other.velocityEcl_ != null)
        {
            VelocityEcl ??= new Vector3d();
            VelocityEcl.MergeFrom(other.VelocityEcl);
        }
        if (other.AltitudeSurface != 0d) AltitudeSurface = other.AltitudeSurface;
        if (other.AltitudeRadar != 0d) AltitudeRadar = other.AltitudeRadar;
        if (other.SurfaceSpeed != 0d) SurfaceSpeed = other.SurfaceSpeed;
        if (other.InertialSpeed != 0d) InertialSpeed = other.InertialSpeed;
        if (other.bodyToEcl_ != null)
        {
            BodyToEcl ??= new Quaterniond();
            BodyToEcl.MergeFrom(other.BodyToEcl);
        }
        if (other.accelerationBody_ != null)
        {
            AccelerationBody ??= new Vector3d();
            AccelerationBody.MergeFrom(other.AccelerationBody);
        }
        if (other.angularVelocity_ != null)
        {
            AngularVelocity ??= new Vector3d();
            AngularVelocity.MergeFrom(other.AngularVelocity);
        }
        // Unknown fields from both messages are combined.
        _unknownFields = UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    /// <summary>
    /// The library reads the stream and calls back into InternalMergeFrom.
    /// </summary>
    public void MergeFrom(CodedInputStream input) => input.ReadRawMessage(this);

    /// <summary>
    /// Reads tags until ReadTag returns 0, which happens at the end of the input or of the current
    /// length limit.
    /// </summary>
    void IBufferMessage.InternalMergeFrom(ref ParseContext input)
    {
        uint tag;
        while ((tag = input.ReadTag()) != 0)
        {
            // Wire type 4 ends a group, so parsing returns to the caller that opened it.
            if ((tag & 7) == 4)
                return;

            switch (tag)
            {
                case 10:
                    // When a nested field occurs more than once, each occurrence merges into the
                    // existing instance instead of replacing it.
                    PositionEcl ??= new Vector3d();
                    input.ReadMessage(PositionEcl);
                    break;
                case 18:
                    VelocityEcl ??= new Vector3d();
                    input.ReadMessage(VelocityEcl);
                    break;
                // A repeated scalar field overwrites the earlier value, so the last one on the
                // wire wins.
                case 25:
                    AltitudeSurface = input.ReadDouble();
                    break;
                case 33:
                    AltitudeRadar = input.ReadDouble();
                    break;
                case 41:
                    SurfaceSpeed = input.ReadDouble();
                    break;
                case 49:
                    InertialSpeed = input.ReadDouble();
                    break;
                case 58:
                    BodyToEcl ??= new Quaterniond();
                    input.ReadMessage(BodyToEcl);
                    break;
                case 66:
                    AccelerationBody ??= new Vector3d();
                    input.ReadMessage(AccelerationBody);
                    break;
                case 74:
                    AngularVelocity ??= new Vector3d();
                    input.ReadMessage(AngularVelocity);
                    break;
                // Anything else is kept as an unknown field, including a known number sent with
                // another wire type; for example, field 3 sent as a varint has tag 24, not 25.
                default:
                    _unknownFields = UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
                    break;
            }
        }
    }
}

/// <summary>
/// Wraps a mass block and an engine block as nested messages on fields 10 and 11, whose tags are 82
/// (10 &lt;&lt; 3 | 2) and 90 (11 &lt;&lt; 3 | 2).
/// </summary>
[System.Diagnostics.DebuggerDisplay("{ToString(),nq}")]
public sealed class VehicleTelemetry : IMessage<VehicleTelemetry>, IBufferMessage
{
    public const int MassFieldNumber = 10;
    public const int EngineFieldNumber = 11;

    private static readonly MessageParser<VehicleTelemetry> _parser = new(() => new VehicleTelemetry());

    private UnknownFieldSet _unknownFields;
    private MassTelemetry mass_;
    private EngineTelemetry engine_;

    public static MessageParser<VehicleTelemetry> Parser => _parser;

    /// <summary>
    /// Looked up as index 6 in the same file descriptor's message list.
    /// </summary>
    public static MessageDescriptor Descriptor => KsaControllerReflection.Descriptor.MessageTypes[6];

    MessageDescriptor IMessage.Descriptor => Descriptor;

    public VehicleTelemetry()
    {
    }

    /// <summary>
    /// Both sub-blocks are cloned, so the copy owns its own nested messages.
    /// </summary>
    public VehicleTelemetry(VehicleTelemetry other) : this()
    {
        mass_ = other.mass_?.Clone();
        engine_ = other.engine_?.Clone();
        _unknownFields = UnknownFieldSet.Clone(other._unknownFields);
    }

    public VehicleTelemetry Clone() => new(this);

    public MassTelemetry Mass
    {
        get => mass_;
        set => mass_ = value;
    }

    public EngineTelemetry Engine
    {
        get => engine_;
        set => engine_ = value;
    }

    public override bool Equals(object other) => Equals(other as VehicleTelemetry);

    /// <summary>
    /// Equal when both sub-blocks are equal by value, with two nulls counting as equal, and the
    /// unknown fields match.
    /// </summary>
    public bool Equals(VehicleTelemetry other)
    {
        if (other is null)
            return false;
        if (ReferenceEquals(other, this))
            return true;

        return object.Equals(Mass, other.Mass)
            && object.Equals(Engine, other.Engine)
            && object.Equals(_unknownFields, other._unknownFields);
    }

    /// <summary>
    /// Only the sub-blocks that are present contribute, so a message with neither and no unknown
    /// fields hashes to 1.
    /// </summary>
    public override int GetHashCode()
    {
        int hash = 1;
        if (mass_ != null) hash ^= Mass.GetHashCode();
        if (engine_ != null) hash ^= Engine.GetHashCode();
        if (_unknownFields != null) hash ^= _unknownFields.GetHashCode();
        return hash;
    }

    public override string ToString() => JsonFormatter.ToDiagnosticString(this);

    public void WriteTo(CodedOutputStream output) => output.WriteRawMessage(this);

    /// <summary>
    /// Writes mass before engine, and each one only when it is set.
    /// </summary>
    void IBufferMessage.InternalWriteTo(ref WriteContext output)
    {
        if (mass_ != null)
        {
            output.WriteRawTag(82);
            output.WriteMessage(Mass);
        }
        if (engine_ != null)
        {
            output.WriteRawTag(90);
            output.WriteMessage(Engine);
        }
        if (_unknownFields != null)
            _unknownFields.WriteTo(ref output);
    }

    /// <summary>
    /// Each present block costs one tag byte plus its length-prefixed size, so an empty message
    /// takes 0 bytes.
    /// </summary>
    public int CalculateSize()
    {
        int size = 0;
        if (mass_ != null) size += 1 + CodedOutputStream.ComputeMessageSize(Mass);
        if (engine_ != null) size += 1 + CodedOutputStream.ComputeMessageSize(Engine);
        if (_unknownFields != null) size += _unknownFields.CalculateSize();
        return size;
    }

    /// <summary>
    /// Each sub-block present in the other message is merged into this one, and is created here
    /// first when it is missing.
    /// </summary>
    public void MergeFrom(VehicleTelemetry other)
    {
        if (other is null)
            return;

        if (other.mass_ != null)
        {
            Mass ??= new MassTelemetry();
            Mass.MergeFrom(other.Mass);
        }
        if (other.engine_ != null)
        {
            Engine ??= new EngineTelemetry();
            Engine.MergeFrom(other.Engine);
        }
        _unknownFields = UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    /// <summary>
    /// The library parses the stream and calls back into InternalMergeFrom below.
    /// </summary>
    public void MergeFrom(CodedInputStream input) => input.ReadRawMessage(this);

    /// <summary>
    /// Uses the same loop as KinematicTelemetry: tag 0 or an end-group tag stops the loop, and
    /// unmatched tags are kept as unknown fields.
    /// </summary>
    void IBufferMessage.InternalMergeFrom(ref ParseContext input)
    {
        uint tag;
        while ((tag = input.ReadTag()) != 0)
        {
            if ((tag & 7) == 4)
                return;

            switch (tag)
            {
                case 82:
                    Mass ??= new MassTelemetry();
                    input.ReadMessage(Mass);
                    break;
                case 90:
                    Engine ??= new EngineTelemetry();
                    input.ReadMessage(Engine);
                    break;
                default:
                    _unknownFields = UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
                    break;
            }
        }
    }
}
