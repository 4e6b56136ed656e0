/*
 * Protobuf-net key/value message; Item's GetAttribute scans its attributes list and returns the
 * value of the first entry whose key matches, so a later duplicate of a key is never returned.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

namespace de.dalmeren.vET2014A_LIGHT_MULTI {
  #region Messages

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Attribute")]
  public class Attribute {
    public Attribute() { }

    private string key_;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"key", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string key {
      get { return key_; }
      set { key_ = value; }
    }

    /// <summary>
    /// A matching entry with a null value still ends GetAttribute's scan and yields null rather
    /// than the caller's default.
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
