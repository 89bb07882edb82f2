/*
 * Holds one framed protocol message: a protocol version, a sequence number and at most one
 * payload, which is telemetry, a manual control command or a heartbeat. It converts the message to
 * and from the protobuf wire format using the Google.Protobuf runtime. The payload sits in a
 * single object slot tagged by PayloadOneofCase, so setting one payload replaces any other, and
 * each typed getter returns null unless its own case is current. Fields it does not recognise are
 * kept in an unknown-field set, so they survive parsing, merging, cloning and writing.
 */
#nullable disable
namespace Ksa.Controller;

using Google.Protobuf;
using Google.Protobuf.Reflection;

[System.Diagnostics.DebuggerDisplay("{ToString(),nq}")]
public sealed class Envelope : IMessage<Envelope>, IBufferMessage
{
    /// <summary>
    /// Field numbers on the wire. The wire tags below are built from them, and the payload numbers
    /// also serve as the PayloadOneofCase values.
    /// </summary>
    public const int ProtocolVersionFieldNumber = 1;
    public const int SequenceFieldNumber = 2;
    public const int TelemetryFieldNumber = 10;
    public const int ControlsFieldNumber = 11;
    public const int HeartbeatFieldNumber = 12;

    /// <summary>
    /// None marks an empty payload, and every other value equals its field number.
    /// </summary>
    public enum PayloadOneofCase
    {
        None = 0,
        Telemetry = 10,
        Controls = 11,
        Heartbeat = 12,
    }

    private static readonly MessageParser<Envelope> _parser = new(() => new Envelope());

    private UnknownFieldSet _unknownFields;
    private uint protocolVersion_;
    private uint sequence_;
    /// <summary>
    /// Holds whichever payload object payloadCase_ names, and SetPayload and ClearPayload keep the
    /// two in step.
    /// </summary>
    private object payload_;
    private PayloadOneofCase payloadCase_ = PayloadOneofCase.None;

    public static MessageParser<Envelope> Parser => _parser;

    public static MessageDescriptor Descriptor => KsaControllerReflection.Descriptor.MessageTypes[16];

    MessageDescriptor IMessage.Descriptor => Descriptor;

    public Envelope()
    {
    }

    /// <summary>
    /// The current payload and the unknown fields are cloned rather than shared, so changing the
    /// copy's payload leaves the source untouched.
    /// </summary>
    public Envelope(Envelope other) : this()
    {
        protocolVersion_ = other.protocolVersion_;
        sequence_ = other.sequence_;
        switch (other.PayloadCase)
        {
            case PayloadOneofCase.Telemetry:
                Telemetry = other.Telemetry.Clone();
                break;
            case PayloadOneofCase.Controls:
                Controls = other.Controls.Clone();
                break;
            case PayloadOneofCase.Heartbeat:
                Heartbeat = other.Heartbeat.Clone();
                break;
        }
        _unknownFields = UnknownFieldSet.Clone(other._unknownFields);
    }

    public Envelope Clone() => new(this);

    public uint ProtocolVersion
    {
        get => protocolVersion_;
        set => protocolVersion_ = value;
    }

    public uint Sequence
    {
        get => sequence_;
        set => sequence_ = value;
    }

    public Telemetry Telemetry
    {
        get => payloadCase_ == PayloadOneofCase.Telemetry ? (Telemetry)payload_ : null;
        set => SetPayload(value, PayloadOneofCase.Telemetry);
    }

    public ManualControlCommand Controls
    {
        get => payloadCase_ == PayloadOneofCase.Controls ? (ManualControlCommand)payload_ : null;
        set => SetPayload(value, PayloadOneofCase.Controls);
    }

    public Heartbeat Heartbeat
    {
        get => payloadCase_ == PayloadOneofCase.Heartbeat ? (Heartbeat)payload_ : null;
        set => SetPayload(value, PayloadOneofCase.Heartbeat);
    }

    public PayloadOneofCase PayloadCase => payloadCase_;

    public void ClearPayload()
    {
        payloadCase_ = PayloadOneofCase.None;
        payload_ = null;
    }

    /// <summary>
    /// A null value also resets the case to None, so payload_ is non-null only while a real case is
    /// set, and CalculateSize relies on this.
    /// </summary>
    private void SetPayload(object value, PayloadOneofCase payloadCase)
    {
        payload_ = value;
        payloadCase_ = value == null ? PayloadOneofCase.None : payloadCase;
    }

    public override bool Equals(object other) => Equals(other as Envelope);

    public bool Equals(Envelope other)
    {
        if (other is null)
            return false;
        if (ReferenceEquals(other, this))
            return true;

        // Payloads are compared with their own Equals, and only after the cases have been checked
        // to match.
        return ProtocolVersion == other.ProtocolVersion
            && Sequence == other.Sequence
            && PayloadCase == other.PayloadCase
            && object.Equals(payload_, other.payload_)
            && object.Equals(_unknownFields, other._unknownFields);
    }

    public override int GetHashCode()
    {
        int hash = 1;
        if (ProtocolVersion != 0) hash ^= ProtocolVersion.GetHashCode();
        if (Sequence != 0) hash ^= Sequence.GetHashCode();
        if (payload_ != null) hash ^= payload_.GetHashCode();
        hash ^= (int)payloadCase_;
        if (_unknownFields != null) hash ^= _unknownFields.GetHashCode();
        return hash;
    }

    public override string ToString() => JsonFormatter.ToDiagnosticString(this);

    public void WriteTo(CodedOutputStream output) => output.WriteRawMessage(this);

    void IBufferMessage.InternalWriteTo(ref WriteContext output)
    {
        // Zero scalars are not written, since zero is the proto3 default, and readers restore it
        // when the field is absent.
        if (ProtocolVersion != 0)
        {
            // Each tag is the field number shifted left by three plus the wire type. Field 1 as a
            // varint gives 8, field 2 gives 16, and field 10 length-delimited gives 10*8+2 = 82,
            // with 90 and 98 following the same way.
            output.WriteRawTag(8);
            output.WriteUInt32(ProtocolVersion);
        }
        if (Sequence != 0)
        {
            output.WriteRawTag(16);
            output.WriteUInt32(Sequence);
        }
        if (payloadCase_ == PayloadOneofCase.Telemetry)
        {
            output.WriteRawTag(82);
            output.WriteMessage(Telemetry);
        }
        if (payloadCase_ == PayloadOneofCase.Controls)
        {
            output.WriteRawTag(90);
            output.WriteMessage(Controls);
        }
        if (payloadCase_ == PayloadOneofCase.Heartbeat)
        {
            output.WriteRawTag(98);
            output.WriteMessage(Heartbeat);
        }
        if (_unknownFields != null)
            _unknownFields.WriteTo(ref output);
    }

    public int CalculateSize()
    {
        int size = 0;
        // Every tag here fits in one byte, which is why 1 is added before each value's size.
        if (ProtocolVersion != 0) size += 1 + CodedOutputStream.ComputeUInt32Size(ProtocolVersion);
        if (Sequence != 0) size += 1 + CodedOutputStream.ComputeUInt32Size(Sequence);
        // The case is not checked here, because payload_ being non-null already implies one is
        // set.
        if (payload_ != null) size += 1 + CodedOutputStream.ComputeMessageSize((IMessage)payload_);
        if (_unknownFields != null) size += _unknownFields.CalculateSize();
        return size;
    }

    public void MergeFrom(Envelope other)
    {
        if (other is null)
            return;

        // Non-zero scalars overwrite this envelope's values, while zero in other counts as unset
        // and leaves them alone.
        if (other.ProtocolVersion != 0) ProtocolVersion = other.ProtocolVersion;
        if (other.Sequence != 0) Sequence = other.Sequence;
        switch (other.PayloadCase)
        {
            case PayloadOneofCase.Telemetry:
                // If this envelope holds a different payload, the getter returns null, so a fresh
                // message replaces it. With the same case, the two payloads are merged field by
                // field.
                Telemetry ??= new Telemetry();
                Telemetry.MergeFrom(other.Telemetry);
                break;
            case PayloadOneofCase.Controls:
                Controls ??= new ManualControlCommand();
                Controls.MergeFrom(other.Controls);
                break;
            case PayloadOneofCase.Heartbeat:
                Heartbeat ??= new Heartbeat();
                Heartbeat.MergeFrom(other.Heartbeat);
                break;
        }
        _unknownFields = UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    public void MergeFrom(CodedInputStream input) => input.ReadRawMessage(this);

    void IBufferMessage.InternalMergeFrom(ref ParseContext input)
    {
        uint tag;
        while ((tag = input.ReadTag()) != 0)
        {
            // Wire type 4 ends a group, so parsing stops here when this message was read as a
            // group.
            if ((tag & 7) == 4)
                return;

            switch (tag)
            {
                case 8:
                    ProtocolVersion = input.ReadUInt32();
                    break;
                case 16:
                    Sequence = input.ReadUInt32();
                    break;
                // When a payload field appears more than once, same-case data merges into the
                // existing object, while a different case discards the earlier payload.
                case 82:
                    Telemetry ??= new Telemetry();
                    input.ReadMessage(Telemetry);
                    break;
                case 90:
                    Controls ??= new ManualControlCommand();
                    input.ReadMessage(Controls);
                    break;
                case 98:
                    Heartbeat ??= new Heartbeat();
                    input.ReadMessage(Heartbeat);
                    break;
                default:
                    // Anything else goes to the unknown-field set, including a known field number
                    // that arrives with an unexpected wire type.
                    _unknownFields = UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
                    break;
            }
        }
    }
}
