/*
 * Protobuf message pairing a string value (tag 1) with a type string (tag 2) that labels it; both
 * are stored unparsed and default to null.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

namespace de.dalmeren.vET2014A_LIGHT_MULTI {
  #region Messages

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Geometry")]
  public class Geometry {
    public Geometry() { }

    private string type_;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string type {
      get { return type_; }
      set { type_ = value; }
    }

    /// <summary>
    /// Declared after type but numbered first; only the tags matter on the wire.
    /// </summary>
    private string value_;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"value", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string value {
      get { return value_; }
      set { value_ = value; }
    }
  }
  #endregion
}

#endregion Designer generated code
