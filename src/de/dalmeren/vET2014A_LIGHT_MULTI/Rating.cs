/*
 * Protobuf message pairing a type string with an optional double value. Item's difficultyText
 * reads only entries whose type is exactly "difficulty" and whose value truncates to 20, 40, 60,
 * 80 or 100.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

namespace de.dalmeren.vET2014A_LIGHT_MULTI {
  #region Messages

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Rating")]
  public class Rating {
    public Rating() { }

    private string type_;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string type {
      get { return type_; }
      set { type_ = value; }
    }

    /// <summary>
    /// A null value makes difficultyText skip the entry.
    /// </summary>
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
