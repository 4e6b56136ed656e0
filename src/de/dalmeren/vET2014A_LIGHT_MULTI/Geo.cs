/*
 * Protobuf message wrapping a single Coordinate as main; Item holds it under tag 201, and main
 * stays null when the encoded data carried no such field.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

namespace de.dalmeren.vET2014A_LIGHT_MULTI {
  #region Messages

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Geo")]
  public class Geo {
    public Geo() { }

    private Coordinate main_;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"main", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public Coordinate main {
      get { return main_; }
      set { main_ = value; }
    }
  }
  #endregion
}

#endregion Designer generated code
