/*
 * Defines seven message classes that serialize with Google.Protobuf: three carry one optional tile
 * coordinate (one of them also a signed 64-bit count-down), and four carry ordered lists of world
 * points or tile coordinates. Each class follows the same path: its static parser creates an empty
 * instance and fills it through MergeFrom(CodedInputStream), and WriteTo emits fields in
 * field-number order. CalculateSize must return exactly the number of bytes WriteTo produces,
 * because an enclosing message writes that value as this message's length prefix. Fields at their
 * default (null coordinate, zero count-down, empty list) are never written, so after a round trip
 * they look the same as unset ones. Each class binds to its descriptor by position, indices 12
 * through 18, in CommandsReflection's message list.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Com.Albetro.Cod.Protocol {
#region Messages
/// <summary>
/// Carries one optional TileCoordinate as field 1; a null Coord means the field is absent, and
/// nothing is written for it.
/// </summary>
public sealed class ReqResourceFieldDrop : pb::IMessage<ReqResourceFieldDrop> {
  /// <summary>
  /// ParseFrom calls this factory to get an empty instance and then fills it through
  /// MergeFrom(CodedInputStream), so that method decides how bytes become a message.
  /// </summary>
  private static readonly pb::MessageParser<ReqResourceFieldDrop> _parser = new pb::MessageParser<ReqResourceFieldDrop>(() => new ReqResourceFieldDrop());
  public static pb::MessageParser<ReqResourceFieldDrop> Parser { get { return _parser; } }

  public static pbr::MessageDescriptor Descriptor {
    // The index must match this message's position in CommandsReflection's message list, or
    // reflection and JSON formatting would use another message's field layout.
    get { return global::Com.Albetro.Cod.Protocol.CommandsReflection.Descriptor.MessageTypes[12]; }
  }

  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  public ReqResourceFieldDrop() {
  }

  /// <summary>
  /// Clone goes through here: a present coordinate is cloned rather than shared, so later changes
  /// to the copy's coordinate leave the source untouched, and a null source coordinate stays null.
  /// </summary>
  public ReqResourceFieldDrop(ReqResourceFieldDrop other) : this() {
    Coord = other.coord_ != null ? other.Coord.Clone() : null;
  }

  public ReqResourceFieldDrop Clone() {
    return new ReqResourceFieldDrop(this);
  }

  /// <summary>Field number for the "coord" field.</summary>
  public const int CoordFieldNumber = 1;
  private global::Com.Albetro.Cod.Protocol.TileCoordinate coord_;
  /// <summary>
  /// The setter accepts null, which clears the field; there is no separate presence flag, so
  /// presence is exactly coord_ != null.
  /// </summary>
  public TileCoordinate Coord {
    get { return coord_; }
    set {
      coord_ = value;
    }
  }

  public override bool Equals(object other) {
    return Equals(other as ReqResourceFieldDrop);
  }

  public bool Equals(ReqResourceFieldDrop other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    // object.Equals counts two null coordinates as equal and a null against a non-null as unequal,
    // and only then calls the coordinate's own Equals.
    if (!object.Equals(Coord, other.Coord)) return false;
    return true;
  }

  public override int GetHashCode() {
    // Starts at 1 and XORs in only present fields, so every message without a coordinate hashes to
    // 1, consistent with Equals treating all of them as equal.
    int hash = 1;
    if (coord_ != null) hash ^= Coord.GetHashCode();
    return hash;
  }

  public override string ToString() {
    return pb::JsonFormatter.ToDiagnosticString(this);
  }

  public void WriteTo(pb::CodedOutputStream output) {
    if (coord_ != null) {
      // 10 is the key for field 1 with wire type 2, length-delimited: (1 << 3) | 2. WriteMessage
      // then writes the nested size followed by the nested bytes.
      output.WriteRawTag(10);
      output.WriteMessage(Coord);
    }
  }

  public int CalculateSize() {
    int size = 0;
    if (coord_ != null) {
      // One byte for the tag plus ComputeMessageSize, which already includes the length prefix: a
      // 4-byte coordinate gives 1 + (1 + 4) = 6.
      size += 1 + pb::CodedOutputStream.ComputeMessageSize(Coord);
    }
    return size;
  }

  public void MergeFrom(ReqResourceFieldDrop other) {
    if (other == null) {
      return;
    }
    // A present coordinate is merged field by field into the existing one instead of replacing it,
    // so fields set only here survive; a null coordinate in other changes nothing.
    if (other.coord_ != null) {
      if (coord_ == null) {
        coord_ = new global::Com.Albetro.Cod.Protocol.TileCoordinate();
      }
      Coord.MergeFrom(other.Coord);
    }
  }

  public void MergeFrom(pb::CodedInputStream input) {
    uint tag;
    // ReadTag returns 0 at the end of the input, which ends the loop; unknown tags go to
    // SkipLastField and are dropped, so they are not kept for writing back out.
    while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
        default:
          input.SkipLastField();
          break;
        case 10: {
          // If field 1 appears more than once in the input, later occurrences merge into the same
          // instance instead of replacing it, matching MergeFrom(other).
          if (coord_ == null) {
            coord_ = new global::Com.Albetro.Cod.Protocol.TileCoordinate();
          }
          input.ReadMessage(coord_);
          break;
        }
      }
    }
  }

}

/// <summary>
/// Pairs an optional coordinate in field 1 with a signed 64-bit count-down in field 2.
/// </summary>
public sealed class ResResourceFieldDrop : pb::IMessage<ResResourceFieldDrop> {
  private static readonly pb::MessageParser<ResResourceFieldDrop> _parser = new pb::MessageParser<ResResourceFieldDrop>(() => new ResResourceFieldDrop());
  public static pb::MessageParser<ResResourceFieldDrop> Parser { get { return _parser; } }

  public static pbr::MessageDescriptor Descriptor {
    get { return global::Com.Albetro.Cod.Protocol.CommandsReflection.Descriptor.MessageTypes[13]; }
  }

  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  public ResResourceFieldDrop() {
  }

  public ResResourceFieldDrop(ResResourceFieldDrop other) : this() {
    // The coordinate is deep-copied; the long is a value and is copied directly.
    Coord = other.coord_ != null ? other.Coord.Clone() : null;
    countDownTime_ = other.countDownTime_;
  }

  public ResResourceFieldDrop Clone() {
    return new ResResourceFieldDrop(this);
  }

  /// <summary>Field number for the "coord" field.</summary>
  public const int CoordFieldNumber = 1;
  private global::Com.Albetro.Cod.Protocol.TileCoordinate coord_;
  public TileCoordinate Coord {
    get { return coord_; }
    set {
      coord_ = value;
    }
  }

  /// <summary>Field number for the "countDownTime" field.</summary>
  public const int CountDownTimeFieldNumber = 2;
  private long countDownTime_;
  public long CountDownTime {
    get { return countDownTime_; }
    set {
      countDownTime_ = value;
    }
  }

  public override bool Equals(object other) {
    return Equals(other as ResResourceFieldDrop);
  }

  public bool Equals(ResResourceFieldDrop other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    if (!object.Equals(Coord, other.Coord)) return false;
    if (CountDownTime != other.CountDownTime) return false;
    return true;
  }

  public override int GetHashCode() {
    int hash = 1;
    if (coord_ != null) hash ^= Coord.GetHashCode();
    // A zero count-down is skipped like an absent field, so it hashes the same as a message
    // without it, matching Equals.
    if (CountDownTime != 0L) hash ^= CountDownTime.GetHashCode();
    return hash;
  }

  public override string ToString() {
    return pb::JsonFormatter.ToDiagnosticString(this);
  }

  public void WriteTo(pb::CodedOutputStream output) {
    if (coord_ != null) {
      output.WriteRawTag(10);
      output.WriteMessage(Coord);
    }
    if (CountDownTime != 0L) {
      // 16 is the key for field 2 with wire type 0, varint: (2 << 3) | 0. A zero value is not
      // written, so a reader gets 0 either way.
      output.WriteRawTag(16);
      output.WriteInt64(CountDownTime);
    }
  }

  public int CalculateSize() {
    int size = 0;
    if (coord_ != null) {
      size += 1 + pb::CodedOutputStream.ComputeMessageSize(Coord);
    }
    if (CountDownTime != 0L) {
      // The varint length depends on the value: 300 needs 2 bytes, giving 1 + 2 = 3, while any
      // negative value takes 10 bytes because int64 is encoded without zigzag.
      size += 1 + pb::CodedOutputStream.ComputeInt64Size(CountDownTime);
    }
    return size;
  }

  public void MergeFrom(ResResourceFieldDrop other) {
    if (other == null) {
      return;
    }
    if (other.coord_ != null) {
      if (coord_ == null) {
        coord_ = new global::Com.Albetro.Cod.Protocol.TileCoordinate();
      }
      Coord.MergeFrom(other.Coord);
    }
    // Only a non-zero count-down overwrites this one, so a merge can never reset it to 0; to clear
    // it, set CountDownTime directly.
    if (other.CountDownTime != 0L) {
      CountDownTime = other.CountDownTime;
    }
  }

  public void MergeFrom(pb::CodedInputStream input) {
    uint tag;
    while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
        default:
          input.SkipLastField();
          break;
        case 10: {
          if (coord_ == null) {
            coord_ = new global::Com.Albetro.Cod.Protocol.TileCoordinate();
          }
          input.ReadMessage(coord_);
          break;
        }
        case 16: {
          // If field 2 appears more than once in the input, only the last value read is kept.
          CountDownTime = input.ReadInt64();
          break;
        }
      }
    }
  }

}

/// <summary>
/// Has the same field layout as ReqResourceFieldDrop, so the same coordinate gives identical bytes;
/// the bytes alone do not tell which of the two was sent.
/// </summary>
public sealed class NotifyWithdraw : pb::IMessage<NotifyWithdraw> {
  private static readonly pb::MessageParser<NotifyWithdraw> _parser = new pb::MessageParser<NotifyWithdraw>(() => new NotifyWithdraw());
  public static pb::MessageParser<NotifyWithdraw> Parser { get { return _parser; } }

  public static pbr::MessageDescriptor Descriptor {
    get { return global::Com.Albetro.Cod.Protocol.CommandsReflection.Descriptor.MessageTypes[14]; }
  }

  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  public NotifyWithdraw() {
  }

  public NotifyWithdraw(NotifyWithdraw other) : this() {
    // Null stays null; a present coordinate is cloned, so the copy never shares the source's
    // nested message.
    Coord = other.coord_ != null ? other.Coord.Clone() : null;
  }

  public NotifyWithdraw Clone() {
    return new NotifyWithdraw(this);
  }

  /// <summary>Field number for the "coord" field.</summary>
  public const int CoordFieldNumber = 1;
  private global::Com.Albetro.Cod.Protocol.TileCoordinate coord_;
  public TileCoordinate Coord {
    get { return coord_; }
    set {
      coord_ = value;
    }
  }

  public override bool Equals(object other) {
    return Equals(other as NotifyWithdraw);
  }

  public bool Equals(NotifyWithdraw other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    if (!object.Equals(Coord, other.Coord)) return false;
    return true;
  }

  public override int GetHashCode() {
    int hash = 1;
    if (coord_ != null) hash ^= Coord.GetHashCode();
    return hash;
  }

  public override string ToString() {
    return pb::JsonFormatter.ToDiagnosticString(this);
  }

  public void WriteTo(pb::CodedOutputStream output) {
    if (coord_ != null) {
      output.WriteRawTag(10);
      output.WriteMessage(Coord);
    }
  }

  public int CalculateSize() {
    int size = 0;
    if (coord_ != null) {
      size += 1 + pb::CodedOutputStream.ComputeMessageSize(Coord);
    }
    return size;
  }

  public void MergeFrom(NotifyWithdraw other) {
    if (other == null) {
      return;
    }
    if (other.coord_ != null) {
      if (coord_ == null) {
        coord_ = new global::Com.Albetro.Cod.Protocol.TileCoordinate();
      }
      // The existing coordinate is created first if absent, so partial coordinates from both sides
      // combine.
      Coord.MergeFrom(other.Coord);
    }
  }

  public void MergeFrom(pb::CodedInputStream input) {
    uint tag;
    while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
        default:
          input.SkipLastField();
          break;
        case 10: {
          if (coord_ == null) {
            coord_ = new global::Com.Albetro.Cod.Protocol.TileCoordinate();
          }
          input.ReadMessage(coord_);
          break;
        }
      }
    }
  }

}

/// <summary>
/// Holds an ordered list of WorldPoint messages in field 1; order is kept on the wire and counts in
/// Equals.
/// </summary>
public sealed class ResViewport : pb::IMessage<ResViewport> {
  private static readonly pb::MessageParser<ResViewport> _parser = new pb::MessageParser<ResViewport>(() => new ResViewport());
  /// <summary>
  /// Codec for tag 10: each element is written as its own tag, length and bytes, not packed, and is
  /// read back with WorldPoint.Parser.
  /// </summary>
  private static readonly pb::FieldCodec<global::Com.Albetro.Cod.Protocol.WorldPoint> _repeated_point_codec
      = pb::FieldCodec.ForMessage(10, global::Com.Albetro.Cod.Protocol.WorldPoint.Parser);
  public static pb::MessageParser<ResViewport> Parser { get { return _parser; } }

  public static pbr::MessageDescriptor Descriptor {
    get { return global::Com.Albetro.Cod.Protocol.CommandsReflection.Descriptor.MessageTypes[15]; }
  }

  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  public ResViewport() {
  }

  public ResViewport(ResViewport other) : this() {
    // RepeatedField.Clone also clones each message element, so the copy's points can be changed
    // without touching the source's points.
    point_ = other.point_.Clone();
  }

  public ResViewport Clone() {
    return new ResViewport(this);
  }

  /// <summary>Field number for the "point" field.</summary>
  public const int PointFieldNumber = 1;
  /// <summary>
  /// Readonly and never null; with no setter, callers add, remove or clear points through the Point
  /// collection itself.
  /// </summary>
  private readonly pbc::RepeatedField<global::Com.Albetro.Cod.Protocol.WorldPoint> point_ = new pbc::RepeatedField<global::Com.Albetro.Cod.Protocol.WorldPoint>();
  public pbc::RepeatedField<WorldPoint> Point {
    get { return point_; }
  }

  public override bool Equals(object other) {
    return Equals(other as ResViewport);
  }

  public bool Equals(ResViewport other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    // Compares elements pairwise in order, so the same points in a different order are unequal.
    if(!point_.Equals(other.point_)) return false;
    return true;
  }

  public override int GetHashCode() {
    int hash = 1;
    hash ^= point_.GetHashCode();
    return hash;
  }

  public override string ToString() {
    return pb::JsonFormatter.ToDiagnosticString(this);
  }

  public void WriteTo(pb::CodedOutputStream output) {
    // An empty list writes nothing, so an empty ResViewport serializes to zero bytes.
    point_.WriteTo(output, _repeated_point_codec);
  }

  public int CalculateSize() {
    int size = 0;
    // Three points of 4 bytes each give 3 × (1 tag + 1 length + 4) = 18.
    size += point_.CalculateSize(_repeated_point_codec);
    return size;
  }

  public void MergeFrom(ResViewport other) {
    if (other == null) {
      return;
    }
    // Appends every point from other after the existing ones; duplicates are not removed.
    point_.Add(other.point_);
  }

  public void MergeFrom(pb::CodedInputStream input) {
    uint tag;
    while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
        default:
          input.SkipLastField();
          break;
        case 10: {
          // Each tag-10 occurrence adds one entry, so points read from the stream end up in the
          // list in the order they were read.
          point_.AddEntriesFrom(input, _repeated_point_codec);
          break;
        }
      }
    }
  }

}

/// <summary>
/// Same repeated WorldPoint layout and codec as ResViewport, bound to descriptor index 16.
/// </summary>
public sealed class PushViewportList : pb::IMessage<PushViewportList> {
  private static readonly pb::MessageParser<PushViewportList> _parser = new pb::MessageParser<PushViewportList>(() => new PushViewportList());
  private static readonly pb::FieldCodec<global::Com.Albetro.Cod.Protocol.WorldPoint> _repeated_point_codec
      = pb::FieldCodec.ForMessage(10, global::Com.Albetro.Cod.Protocol.WorldPoint.Parser);
  public static pb::MessageParser<PushViewportList> Parser { get { return _parser; } }

  public static pbr::MessageDescriptor Descriptor {
    get { return global::Com.Albetro.Cod.Protocol.CommandsReflection.Descriptor.MessageTypes[16]; }
  }

  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  public PushViewportList() {
  }

  public PushViewportList(PushViewportList other) : this() {
    point_ = other.point_.Clone();
  }

  public PushViewportList Clone() {
    return new PushViewportList(this);
  }

  /// <summary>Field number for the "point" field.</summary>
  public const int PointFieldNumber = 1;
  private readonly pbc::RepeatedField<global::Com.Albetro.Cod.Protocol.WorldPoint> point_ = new pbc::RepeatedField<global::Com.Albetro.Cod.Protocol.WorldPoint>();
  public pbc::RepeatedField<WorldPoint> Point {
    get { return point_; }
  }

  public override bool Equals(object other) {
    return Equals(other as PushViewportList);
  }

  public bool Equals(PushViewportList other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    if(!point_.Equals(other.point_)) return false;
    return true;
  }

  public override int GetHashCode() {
    int hash = 1;
    hash ^= point_.GetHashCode();
    return hash;
  }

  public override string ToString() {
    return pb::JsonFormatter.ToDiagnosticString(this);
  }

  public void WriteTo(pb::CodedOutputStream output) {
    point_.WriteTo(output, _repeated_point_codec);
  }

  public int CalculateSize() {
    int size = 0;
    size += point_.CalculateSize(_repeated_point_codec);
    return size;
  }

  public void MergeFrom(PushViewportList other) {
    if (other == null) {
      return;
    }
    // Merging a second instance onto this one accumulates points instead of replacing them.
    point_.Add(other.point_);
  }

  public void MergeFrom(pb::CodedInputStream input) {
    uint tag;
    while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
        default:
          input.SkipLastField();
          break;
        case 10: {
          point_.AddEntriesFrom(input, _repeated_point_codec);
          break;
        }
      }
    }
  }

}

/// <summary>
/// Lists TileCoordinate messages instead of world points, with the same unpacked repeated-message
/// encoding under tag 10.
/// </summary>
public sealed class ReqResourceFieldRec : pb::IMessage<ReqResourceFieldRec> {
  private static readonly pb::MessageParser<ReqResourceFieldRec> _parser = new pb::MessageParser<ReqResourceFieldRec>(() => new ReqResourceFieldRec());
  private static readonly pb::FieldCodec<global::Com.Albetro.Cod.Protocol.TileCoordinate> _repeated_coord_codec
      = pb::FieldCodec.ForMessage(10, global::Com.Albetro.Cod.Protocol.TileCoordinate.Parser);
  public static pb::MessageParser<ReqResourceFieldRec> Parser { get { return _parser; } }

  public static pbr::MessageDescriptor Descriptor {
    get { return global::Com.Albetro.Cod.Protocol.CommandsReflection.Descriptor.MessageTypes[17]; }
  }

  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  public ReqResourceFieldRec() {
  }

  public ReqResourceFieldRec(ReqResourceFieldRec other) : this() {
    // Each coordinate in the list is cloned as well, so the two messages share no elements.
    coord_ = other.coord_.Clone();
  }

  public ReqResourceFieldRec Clone() {
    return new ReqResourceFieldRec(this);
  }

  /// <summary>Field number for the "coord" field.</summary>
  public const int CoordFieldNumber = 1;
  private readonly pbc::RepeatedField<global::Com.Albetro.Cod.Protocol.TileCoordinate> coord_ = new pbc::RepeatedField<global::Com.Albetro.Cod.Protocol.TileCoordinate>();
  public pbc::RepeatedField<TileCoordinate> Coord {
    get { return coord_; }
  }

  public override bool Equals(object other) {
    return Equals(other as ReqResourceFieldRec);
  }

  public bool Equals(ReqResourceFieldRec other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    if(!coord_.Equals(other.coord_)) return false;
    return true;
  }

  public override int GetHashCode() {
    int hash = 1;
    hash ^= coord_.GetHashCode();
    return hash;
  }

  public override string ToString() {
    return pb::JsonFormatter.ToDiagnosticString(this);
  }

  public void WriteTo(pb::CodedOutputStream output) {
    coord_.WriteTo(output, _repeated_coord_codec);
  }

  public int CalculateSize() {
    int size = 0;
    size += coord_.CalculateSize(_repeated_coord_codec);
    return size;
  }

  public void MergeFrom(ReqResourceFieldRec other) {
    if (other == null) {
      return;
    }
    // Appends other's coordinates; a coordinate present in both lists ends up twice.
    coord_.Add(other.coord_);
  }

  public void MergeFrom(pb::CodedInputStream input) {
    uint tag;
    while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
        default:
          input.SkipLastField();
          break;
        case 10: {
          // Coordinates are appended in read order; an input without field 1 leaves the list
          // empty, never null.
          coord_.AddEntriesFrom(input, _repeated_coord_codec);
          break;
        }
      }
    }
  }

}

/// <summary>
/// Same repeated WorldPoint layout as ResViewport and PushViewportList, so the same points give
/// identical bytes for all three types.
/// </summary>
public sealed class PushViewportAdd : pb::IMessage<PushViewportAdd> {
  private static readonly pb::MessageParser<PushViewportAdd> _parser = new pb::MessageParser<PushViewportAdd>(() => new PushViewportAdd());
  private static readonly pb::FieldCodec<global::Com.Albetro.Cod.Protocol.WorldPoint> _repeated_point_codec
      = pb::FieldCodec.ForMessage(10, global::Com.Albetro.Cod.Protocol.WorldPoint.Parser);
  public static pb::MessageParser<PushViewportAdd> Parser { get { return _parser; } }

  public static pbr::MessageDescriptor Descriptor {
    get { return global::Com.Albetro.Cod.Protocol.CommandsReflection.Descriptor.MessageTypes[18]; }
  }

  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  public PushViewportAdd() {
  }

  public PushViewportAdd(PushViewportAdd other) : this() {
    point_ = other.point_.Clone();
  }

  public PushViewportAdd Clone() {
    return new PushViewportAdd(this);
  }

  /// <summary>Field number for the "point" field.</summary>
  public const int PointFieldNumber = 1;
  private readonly pbc::RepeatedField<global::Com.Albetro.Cod.Protocol.WorldPoint> point_ = new pbc::RepeatedField<global::Com.Albetro.Cod.Protocol.WorldPoint>();
  public pbc::RepeatedField<WorldPoint> Point {
    get { return point_; }
  }

  public override bool Equals(object other) {
    return Equals(other as PushViewportAdd);
  }

  public bool Equals(PushViewportAdd other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    if(!point_.Equals(other.point_)) return false;
    return true;
  }

  public override int GetHashCode() {
    int hash = 1;
    hash ^= point_.GetHashCode();
    return hash;
  }

  public override string ToString() {
    return pb::JsonFormatter.ToDiagnosticString(this);
  }

  public void WriteTo(pb::CodedOutputStream output) {
    point_.WriteTo(output, _repeated_point_codec);
  }

  public int CalculateSize() {
    int size = 0;
    size += point_.CalculateSize(_repeated_point_codec);
    return size;
  }

  public void MergeFrom(PushViewportAdd other) {
    if (other == null) {
      return;
    }
    // Appends rather than replaces, so calling this twice with the same source doubles the list.
    point_.Add(other.point_);
  }

  public void MergeFrom(pb::CodedInputStream input) {
    uint tag;
    while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
        default:
          input.SkipLastField();
          break;
        case 10: {
          // Each tag-10 occurrence adds one point in read order; unrelated tags are skipped and
          // lost.
          point_.AddEntriesFrom(input, _repeated_point_codec);
          break;
        }
      }
    }
  }

}

#endregion

}

#endregion Designer generated code
