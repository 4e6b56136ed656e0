/*
 * Protobuf message for one media entry (rel, url, type, author, source and value strings plus an
 * optional prio) that also implements IMediaObject, so Item can hand its media_objects out through
 * IItem.imedia_objects by reference, without copying entries.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

namespace de.dalmeren.vET2014A_LIGHT_MULTI {
  #region Messages

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MediaObject")]
  public class MediaObject : dordaFen.Meta.IMediaObject {
    public MediaObject() { }

    private string rel_;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"rel", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string rel {
      get { return rel_; }
      set { rel_ = value; }
    }

    private string url_;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"url", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string url {
      get { return url_; }
      set { url_ = value; }
    }

    private string type_;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string type {
      get { return type_; }
      set { type_ = value; }
    }

    private string author_;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"author", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string author {
      get { return author_; }
      set { author_ = value; }
    }

    /// <summary>
    /// source here is a plain string, unlike Item.source, which is a Source message.
    /// </summary>
    private string source_;
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"source", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string source {
      get { return source_; }
      set { source_ = value; }
    }

    private string value_;
    /// <summary>
    /// value is tag 1 though declared last; the other strings take tags 2 to 6 and prio jumps to
    /// 11.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"value", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string value {
      get { return value_; }
      set { value_ = value; }
    }

    /// <summary>
    /// prio is nullable, so an entry without one stays distinct from prio 0; nothing in this class
    /// orders entries by it.
    /// </summary>
    private int? prio_ = default(int?);
    [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"prio", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int? prio {
      get { return prio_; }
      set { prio_ = value; }
    }
  }
  #endregion
}

#endregion Designer generated code
