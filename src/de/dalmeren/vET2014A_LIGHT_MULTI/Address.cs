/*
 * Protobuf-net message pairing a name with a rel string; Item's organisationName returns the name
 * of the first entry in its addresses whose rel is exactly "organisation".
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

namespace de.dalmeren.vET2014A_LIGHT_MULTI {
  #region Messages

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Address")]
  public class Address {
    public Address() { }

    private string name_;
    /// <summary>
    /// Wire tags, not declaration order, identify fields, so name is tag 3 though it is declared
    /// first.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string name {
      get { return name_; }
      set { name_ = value; }
    }

    private string rel_;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"rel", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string rel {
      get { return rel_; }
      set { rel_ = value; }
    }
  }

  #endregion
}

#endregion Designer generated code
