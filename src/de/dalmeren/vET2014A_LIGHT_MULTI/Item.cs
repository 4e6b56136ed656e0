/*
 * Protobuf-net contract for one listed item (ids, title, type, place data, ratings, media, time
 * intervals, attributes and numeric figures such as duration, length and ascent) that also
 * implements IItem, exposing derived views over its own lists. Decoding fills the fields and the
 * get-only lists; the IItem members then scan those lists on each call and keep no cache, so a
 * change to a list shows up in the next call. Wire tags are sparse and out of order, and each is
 * the field's identity in existing encoded data.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using scg = global::System.Collections.Generic;
namespace de.dalmeren.vET2014A_LIGHT_MULTI {
  #region Messages

  /// <summary>
  /// The interface members below are explicit, so they are reachable only through an IItem
  /// reference.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Item")]
  public class Item : dordaFen.Meta.IItem {
    public Item() { }

    private string global_id_;
    [global::ProtoBuf.ProtoMember(80, IsRequired = false, Name=@"global_id", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string global_id {
      get { return global_id_; }
      set { global_id_ = value; }
    }

    /// <summary>
    /// Nullable numbers keep "absent" apart from 0; protobuf-net writes nothing for a null.
    /// </summary>
    private int? channel_id_ = default(int?);
    [global::ProtoBuf.ProtoMember(202, IsRequired = false, Name=@"channel_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int? channel_id {
      get { return channel_id_; }
      set { channel_id_ = value; }
    }

    private string id_;
    [global::ProtoBuf.ProtoMember(18, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string id {
      get { return id_; }
      set { id_ = value; }
    }

    private string title_;
    [global::ProtoBuf.ProtoMember(87, IsRequired = false, Name=@"title", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string title {
      get { return title_; }
      set { title_ = value; }
    }

    private string type_;
    [global::ProtoBuf.ProtoMember(208, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string type {
      get { return type_; }
      set { type_ = value; }
    }

    /// <summary>
    /// Repeated fields have only a getter over a list created here, so on an instance built with
    /// the constructor the list is never null, and decoding appends to this same list.
    /// </summary>
    private readonly scg::List<string> categories_ = new scg::List<string>();
    [global::ProtoBuf.ProtoMember(10, Name=@"categories", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<string> categories {
      get { return categories_; }
    }

    private readonly scg::List<Text> texts_ = new scg::List<Text>();
    [global::ProtoBuf.ProtoMember(13, Name=@"texts", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<Text> texts {
      get { return texts_; }
    }

    private string city_;
    [global::ProtoBuf.ProtoMember(22, IsRequired = false, Name=@"city", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string city {
      get { return city_; }
      set { city_ = value; }
    }

    private string zip_;
    [global::ProtoBuf.ProtoMember(21, IsRequired = false, Name=@"zip", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string zip {
      get { return zip_; }
      set { zip_ = value; }
    }

    /// <summary>
    /// geo is a nested message and stays null if tag 201 was missing; check both geo and geo.main
    /// before reading a coordinate.
    /// </summary>
    private Geo geo_;
    [global::ProtoBuf.ProtoMember(201, IsRequired = false, Name=@"geo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public Geo geo {
      get { return geo_; }
      set { geo_ = value; }
    }

    private readonly scg::List<Rating> ratings_ = new scg::List<Rating>();
    [global::ProtoBuf.ProtoMember(50, Name=@"ratings", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<Rating> ratings {
      get { return ratings_; }
    }

    private readonly scg::List<string> cuisine_types_ = new scg::List<string>();
    [global::ProtoBuf.ProtoMember(69, Name=@"cuisine_types", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<string> cuisine_types {
      get { return cuisine_types_; }
    }

    private readonly scg::List<MediaObject> media_objects_ = new scg::List<MediaObject>();
    [global::ProtoBuf.ProtoMember(12, Name=@"media_objects", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<MediaObject> media_objects {
      get { return media_objects_; }
    }

    private readonly scg::List<TimeInterval> timeIntervals_ = new scg::List<TimeInterval>();
    [global::ProtoBuf.ProtoMember(205, Name=@"timeIntervals", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<TimeInterval> timeIntervals {
      get { return timeIntervals_; }
    }

    private readonly scg::List<Attribute> attributes_ = new scg::List<Attribute>();
    [global::ProtoBuf.ProtoMember(210, Name=@"attributes", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<Attribute> attributes {
      get { return attributes_; }
    }

    private readonly scg::List<Address> addresses_ = new scg::List<Address>();
    [global::ProtoBuf.ProtoMember(212, Name=@"addresses", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public scg::List<Address> addresses {
      get { return addresses_; }
    }

    /// <summary>
    /// Nested Source message; IItem.isource returns this same object, or null.
    /// </summary>
    private Source source_;
    [global::ProtoBuf.ProtoMember(16, IsRequired = false, Name=@"source", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public Source source {
      get { return source_; }
      set { source_ = value; }
    }

    /// <summary>
    /// duration and the ascent and descent values are doubles while length is an int, so a
    /// fractional length can't be stored.
    /// </summary>
    private double? duration_ = default(double?);
    [global::ProtoBuf.ProtoMember(218, IsRequired = false, Name=@"duration", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public double? duration {
      get { return duration_; }
      set { duration_ = value; }
    }

    private int? length_ = default(int?);
    [global::ProtoBuf.ProtoMember(72, IsRequired = false, Name=@"length", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int? length {
      get { return length_; }
      set { length_ = value; }
    }

    private double? totalAscent_ = default(double?);
    [global::ProtoBuf.ProtoMember(92, IsRequired = false, Name=@"totalAscent", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public double? totalAscent {
      get { return totalAscent_; }
      set { totalAscent_ = value; }
    }

    private double? totalDescent_ = default(double?);
    [global::ProtoBuf.ProtoMember(93, IsRequired = false, Name=@"totalDescent", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public double? totalDescent {
      get { return totalDescent_; }
      set { totalDescent_ = value; }
    }

    /// <summary>
    /// Builds a new List on every access through ConvertList, holding the same MediaObject
    /// references, so adding to or removing from the returned list leaves media_objects unchanged,
    /// while edits to an element show in both.
    /// </summary>
    scg::List<dordaFen.Meta.IMediaObject> dordaFen.Meta.IItem.imedia_objects {
      get { return dordaFen.Meta.SchemaCompatExt.ConvertList<MediaObject, dordaFen.Meta.IMediaObject>(media_objects); }
    }
    /// <summary>
    /// Linear scan with ordinal, case-sensitive string equality; the first match wins even if its
    /// value is null. Example: attributes [(a,1),(a,2)] with key a gives 1; key A or an empty list
    /// gives defaultValue.
    /// </summary>
    string dordaFen.Meta.IItem.GetAttribute (string key, string defaultValue) {
      if (attributes == null) return defaultValue;
      foreach (var att in attributes) {
         if (att.key == key) return att.value;
      }
      return defaultValue;
    }
    dordaFen.Meta.ISource dordaFen.Meta.IItem.isource { get { return source; } }
    /// <summary>
    /// The first address whose rel is exactly "organisation" decides, and its name is returned even
    /// when null; no match gives null rather than an empty string.
    /// </summary>
    string dordaFen.Meta.IItem.organisationName {
      get {
        if (addresses == null) return null;
        foreach (var address in addresses) {
          if (address.rel == "organisation") return address.name;
        }
        return null;
      }
    }
    /// <summary>
    /// Returns a label for the first difficulty rating whose value, truncated by the int cast, is
    /// one of 20, 40, 60, 80 or 100. Other values don't stop the scan: with ratings difficulty 59.9
    /// then difficulty 80, the first casts to 59, matches no case, and the second yields "schwer".
    /// With no match the result is null.
    /// </summary>
    string dordaFen.Meta.IItem.difficultyText {
      get {
        if (ratings == null) return null;
        foreach (var rating in ratings) {
          if (rating.type == "difficulty" && rating.value.HasValue) {
            switch ((int) rating.value.Value) {
              case 20: return "sehr leicht";
              case 40: return "leicht";
              case 60: return "mittel";
              case 80: return "schwer";
              case 100: return "sehr schwer";
            }
          }
        }
        return null;
      }
    }
  }
  #endregion
}

#endregion Designer generated code
