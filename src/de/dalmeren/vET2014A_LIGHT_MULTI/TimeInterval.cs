/*
 * Protobuf message describing when something occurs: a start and end instant, optional repetition
 * settings, and the weekdays and calendar parts it recurs on. Every member is optional and stored
 * exactly as set or decoded, so the class enforces no link between them; for example, an end
 * before start, or both repeatCount and repeatUntil, can be present, and code reading it decides
 * how to combine them. Item holds a list of these under tag 205.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using scg = global::System.Collections.Generic;
namespace de.dalmeren.vET2014A_LIGHT_MULTI {
  #region Messages

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"TimeInterval")]
  public class TimeInterval {
    public TimeInterval() { }

    /// <summary>
    /// weekdays is a get-only list created here, so decoding adds to this instance and callers
    /// can't replace it; weekday (tag 21) is a separate single value.
    /// </summary>
    private readonly scg::List<WeekDay> weekdays_ = new scg::List<WeekDay>();
    [global::ProtoBuf.ProtoMember(5, Name=@"weekdays", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public scg::List<WeekDay> weekdays {
      get { return weekdays_; }
    }

    /// <summary>
    /// Fully qualified because this namespace defines its own DateTimeOffset class, which an
    /// unqualified name would resolve to. Null means the field was not present.
    /// </summary>
    private global::System.DateTimeOffset? start_ = default(global::System.DateTimeOffset?);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"start", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.DateTimeOffset? start {
      get { return start_; }
      set { start_ = value; }
    }
    
    private global::System.DateTimeOffset? end_ = default(global::System.DateTimeOffset?);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"end", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.DateTimeOffset? end {
      get { return end_; }
      set { end_ = value; }
    }

    private global::System.DateTimeOffset? repeatUntil_ = default(global::System.DateTimeOffset?);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"repeatUntil", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.DateTimeOffset? repeatUntil {
      get { return repeatUntil_; }
      set { repeatUntil_ = value; }
    }
    
    /// <summary>
    /// tz is an uninterpreted string; no conversion of start or end happens here.
    /// </summary>
    private string tz_;
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"tz", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string tz {
      get { return tz_; }
      set { tz_ = value; }
    }
    
    /// <summary>
    /// RecurrenceFrequency and WeekDay are nullable so that absent differs from an enum's zero
    /// value.
    /// </summary>
    private RecurrenceFrequency? freq_ = default(RecurrenceFrequency?);
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"freq", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public RecurrenceFrequency? freq {
      get { return freq_; }
      set { freq_ = value; }
    }

    private int? dayOrdinal_ = default(int?);
    [global::ProtoBuf.ProtoMember(20, IsRequired = false, Name=@"dayOrdinal", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int? dayOrdinal {
      get { return dayOrdinal_; }
      set { dayOrdinal_ = value; }
    }

    private WeekDay? weekday_ = default(WeekDay?);
    [global::ProtoBuf.ProtoMember(21, IsRequired = false, Name=@"weekday", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public WeekDay? weekday {
      get { return weekday_; }
      set { weekday_ = value; }
    }

    private int? month_ = default(int?);
    [global::ProtoBuf.ProtoMember(22, IsRequired = false, Name=@"month", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int? month {
      get { return month_; }
      set { month_ = value; }
    }
    
    private int? dayOfMonth_ = default(int?);
    [global::ProtoBuf.ProtoMember(23, IsRequired = false, Name=@"dayOfMonth", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int? dayOfMonth {
      get { return dayOfMonth_; }
      set { dayOfMonth_ = value; }
    }
    
    /// <summary>
    /// interval, repeatCount and the other ints accept any value, including zero or negative;
    /// nothing here checks a range.
    /// </summary>
    private int? interval_ = default(int?);
    [global::ProtoBuf.ProtoMember(24, IsRequired = false, Name=@"interval", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int? interval {
      get { return interval_; }
      set { interval_ = value; }
    }
    
    private int? repeatCount_ = default(int?);
    [global::ProtoBuf.ProtoMember(25, IsRequired = false, Name=@"repeatCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int? repeatCount {
      get { return repeatCount_; }
      set { repeatCount_ = value; }
    }
    
    /// <summary>
    /// Three-state: null when not sent, distinct from false.
    /// </summary>
    private bool? hideEnd_ = default(bool?);
    [global::ProtoBuf.ProtoMember(30, IsRequired = false, Name=@"hideEnd", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool? hideEnd {
      get { return hideEnd_; }
      set { hideEnd_ = value; }
    }
  }
  #endregion
}

#endregion Designer generated code
