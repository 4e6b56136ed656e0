/*
 * Protobuf-net message with a free-text value and optional latitude and longitude; Geo wraps one
 * as its main point.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

namespace de.dalmeren.vET2014A_LIGHT_MULTI {
  #region Messages

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Coordinate")]
  public class Coordinate {
    public Coordinate() { }

    private string value_;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"value", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string value {
      get { return value_; }
      set { value_ = value; }
    }

    /// <summary>
    /// Nullable so a missing coordinate stays distinct from 0.0; a null is left out of the encoded
    /// message and decodes as null again.
    /// </summary>
    private double? latitude_ = default(double?);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"latitude", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public double? latitude {
      get { return latitude_; }
      set { latitude_ = value; }
    }

    /// <summary>
    /// Latitude and longitude are set independently, so one can be present without the other.
    /// </summary>
    private double? longitude_ = default(double?);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"longitude", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public double? longitude {
      get { return longitude_; }
      set { longitude_ = value; }
    }
  }
  #endregion
  
}

#endregion Designer generated code
