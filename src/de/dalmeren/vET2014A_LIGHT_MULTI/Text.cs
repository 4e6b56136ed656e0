/*
 * Protobuf message with a value string and two classifying strings, rel and type; Item keeps these
 * as a list under tag 13 in the order decoded, and no code here selects one by rel or type.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

namespace de.dalmeren.vET2014A_LIGHT_MULTI {
  #region Messages

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Text")]
  public class Text {
    public Text() { }

    private string rel_;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"rel", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string rel {
      get { return rel_; }
      set { rel_ = value; }
    }

    private string type_;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string type {
      get { return type_; }
      set { type_ = value; }
    }

    /// <summary>
    /// Tag 1, matching the value-first numbering of every other message in this namespace that has
    /// a value field.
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
