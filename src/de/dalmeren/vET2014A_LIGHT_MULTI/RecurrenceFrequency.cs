/*
 * Lists how often a TimeInterval rule repeats, as a protobuf-net enum. The ProtoEnum names give
 * each member's text, and protobuf-net writes the numbers 1 to 4 as the enum's value.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

namespace de.dalmeren.vET2014A_LIGHT_MULTI {
  #region Enums

  /// <summary>
  /// How often a TimeInterval rule repeats (freq).
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"RecurrenceFrequency")]
  public enum RecurrenceFrequency {
    [global::ProtoBuf.ProtoEnum(Name=@"daily")]
    daily = 1,
    [global::ProtoBuf.ProtoEnum(Name=@"weekly")]
    weekly = 2,
    [global::ProtoBuf.ProtoEnum(Name=@"monthly")]
    monthly = 3,
    [global::ProtoBuf.ProtoEnum(Name=@"yearly")]
    yearly = 4
  }
  #endregion
}

#endregion Designer generated code
