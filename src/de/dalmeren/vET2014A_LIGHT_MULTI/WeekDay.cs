/*
 * Names the day of the week of a TimeInterval rule as a protobuf-net enum, running from Monday = 1
 * to Sunday = 7. A direct cast to System.DayOfWeek matches Monday to Saturday only, since Sunday
 * is 7 here but 0 there.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

namespace de.dalmeren.vET2014A_LIGHT_MULTI {
  #region Enums

  /// <summary>
  /// Day of the week of a TimeInterval rule (weekdays and weekday).
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"WeekDay")]
  public enum WeekDay {
    [global::ProtoBuf.ProtoEnum(Name=@"Monday")]
    Monday = 1,
    [global::ProtoBuf.ProtoEnum(Name=@"Tuesday")]
    Tuesday = 2,
    [global::ProtoBuf.ProtoEnum(Name=@"Wednesday")]
    Wednesday = 3,
    [global::ProtoBuf.ProtoEnum(Name=@"Thursday")]
    Thursday = 4,
    [global::ProtoBuf.ProtoEnum(Name=@"Friday")]
    Friday = 5,
    [global::ProtoBuf.ProtoEnum(Name=@"Saturday")]
    Saturday = 6,
    [global::ProtoBuf.ProtoEnum(Name=@"Sunday")]
    Sunday = 7
  }
  #endregion
}

#endregion Designer generated code
