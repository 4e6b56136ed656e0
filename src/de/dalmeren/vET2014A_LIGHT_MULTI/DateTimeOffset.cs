/*
 * Protobuf message holding an optional timestamp number and an optional offset in minutes. Because
 * its name matches System.DateTimeOffset, code in this namespace that means the framework type
 * must qualify it, as TimeInterval does with global::System.DateTimeOffset.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

namespace de.dalmeren.vET2014A_LIGHT_MULTI {
  #region Messages

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"DateTimeOffset")]
  public class DateTimeOffset {
    public DateTimeOffset() { }

    /// <summary>
    /// Null means absent on the wire, which is kept apart from a timestamp of 0.
    /// </summary>
    private long? timestamp_ = default(long?);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"timestamp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long? timestamp {
      get { return timestamp_; }
      set { timestamp_ = value; }
    }
    
    private int? offsetMinutes_ = default(int?);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"offsetMinutes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int? offsetMinutes {
      get { return offsetMinutes_; }
      set { offsetMinutes_ = value; }
    }

  }
  #endregion
}

#endregion Designer generated code
