/*
 * Protobuf message with a value string and a url, implementing ISource so Item's IItem.isource
 * returns the same Source instance with no conversion step; it stays null when the encoded item
 * had no tag 16.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

namespace de.dalmeren.vET2014A_LIGHT_MULTI {
  #region Messages

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Source")]
  public class Source : global::dordaFen.Meta.ISource {
    public Source() { }

    private string url_;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"url", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string url {
      get { return url_; }
      set { url_ = value; }
    }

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
