/*
 * Protobuf message pairing an optional double value (tag 1) with a type string (tag 2); it has the
 * same field types and tags as Rating, so data encoded as one decodes as the other.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

namespace de.dalmeren.vET2014A_LIGHT_MULTI {
  #region Messages

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Number")]
  public class Number {
    public Number() { }

    private string type_;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string type {
      get { return type_; }
      set { type_ = value; }
    }

    private double? value_ = default(double?);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"value", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public double? value {
      get { return value_; }
      set { value_ = value; }
    }
  }

  #endregion
}

#endregion Designer generated code
