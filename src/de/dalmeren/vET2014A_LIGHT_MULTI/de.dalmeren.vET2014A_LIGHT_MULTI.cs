/*
 * Protocol Buffers data contracts for the protobuf-net library that describe a multi-query search
 * response. A MultiResult holds one Result per sub-query, and each Result holds items and facet
 * groups, where each group holds facets. Each wire field is identified by its ProtoMember tag, not
 * by its place in the source. Collection properties have only getters over lists created with the
 * object, so protobuf-net adds decoded entries into those lists. Result also serves its items
 * through the IResult interface, which is how ImagesProvider reads them.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace de.dalmeren.vET2014A_LIGHT_MULTI
{
	#region MultiResult
	/// <summary>
	/// The contract Name fixes the message name protobuf-net uses for this type, whatever the class
	/// is called.
	/// </summary>
	[global::System.Serializable, ProtoContract(Name=@"MultiResult")]
	public class MultiResult 
	{
		private string _status;

		private string _message;

		private int? _count = default(int?);

		private int? _overallcount = default(int?);


		/// <summary>
		/// Created with the instance and never reassigned, so a constructed MultiResult has a
		/// non-null, possibly empty list; the getter hands out the list itself.
		/// </summary>
		private readonly List<Result> _results = new List<Result>();

		public MultiResult() {}


		/// <summary>
		/// ImagesProvider compares this to "INVALID_EXPERIENCE" and then throws with message as the
		/// error text.
		/// </summary>
		[ProtoMember(5, IsRequired = false, Name=@"status", DataFormat = DataFormat.Default)]
		public string status
		{
			get { return _status; }
			set { _status = value; }
		}


		[ProtoMember(6, IsRequired = false, Name=@"message", DataFormat = DataFormat.Default)]
		public string message
		{
			get { return _message; }
			set { _message = value; }
		}


		/// <summary>
		/// TwosComplement is plain varint encoding, so a negative value takes ten bytes on the
		/// wire; null means the field was absent, which is distinct from zero.
		/// </summary>
		[ProtoMember(3, IsRequired = false, Name=@"count", DataFormat = DataFormat.TwosComplement)]
		public int? count
		{
			get { return _count; }
			set { _count = value; }
		}


		[ProtoMember(2, IsRequired = false, Name=@"overallcount", DataFormat = DataFormat.TwosComplement)]
		public int? overallcount
		{
			get { return _overallcount; }
			set { _overallcount = value; }
		}

		/// <summary>
		/// Tag 1 carries one Result per sub-query; ImagesProvider throws when this list comes back
		/// empty.
		/// </summary>
		[ProtoMember(1, Name=@"results", DataFormat = DataFormat.Default)]
		public List<Result> results
		{
			get { return _results; }
		}
	}
	#endregion



	#region Result
	[global::System.Serializable, ProtoContract(Name=@"Result")]
	public class Result : dordaFen.Meta.IResult
	{
		private string _status;

		private string _message;

		private int? _count = default(int?);

		private int? _overallcount = default(int?);


		/// <summary>
		/// Filled by protobuf-net through the getter below; nothing in ImagesProvider reads the
		/// facet groups.
		/// </summary>
		private readonly List<FacetGroup> _facetGroups = new List<FacetGroup>();

		private readonly List<Item> _items = new List<Item>();

		public Result() {}


		[ProtoMember(5, IsRequired = false, Name=@"status", DataFormat = DataFormat.Default)]
		public string status
		{
			get { return _status; }
			set { _status = value; }
		}


		[ProtoMember(6, IsRequired = false, Name=@"message", DataFormat = DataFormat.Default)]
		public string message
		{
			get { return _message; }
			set { _message = value; }
		}


		[ProtoMember(3, IsRequired = false, Name=@"count", DataFormat = DataFormat.TwosComplement)]
		public int? count
		{
			get { return _count; }
			set { _count = value; }
		}


		[ProtoMember(2, IsRequired = false, Name=@"overallcount", DataFormat = DataFormat.TwosComplement)]
		public int? overallcount
		{
			get { return _overallcount; }
			set { _overallcount = value; }
		}

		[ProtoMember(7, Name=@"facetGroups", DataFormat = DataFormat.Default)]
		public List<FacetGroup> facetGroups
		{
			get { return _facetGroups; }
		}

		/// <summary>
		/// Tag 1 in Result holds the hits; ContainsSomeData checks whether any Result has at least
		/// one entry here.
		/// </summary>
		[ProtoMember(1, Name=@"items", DataFormat = DataFormat.Default)]
		public List<Item> items
		{
			get { return _items; }
		}

		#region IResult

		/// <summary>
		/// Reachable only through an IResult reference; Meta2ImageInfos(IResult) reads the items
		/// this way, once for each Result in a MultiResult.
		/// </summary>
		global::System.Collections.Generic.List<dordaFen.Meta.IItem> dordaFen.Meta.IResult.iitems
		{
			get { return dordaFen.Meta.SchemaCompatExt.ConvertList<Item, dordaFen.Meta.IItem>(this.items); }
		}

		#endregion
	}
	#endregion


	#region Channel
	/// <summary>
	/// Tag numbers follow the field meaning rather than declaration order: id is tag 1 although it
	/// is declared last.
	/// </summary>
	[global::System.Serializable, ProtoContract(Name=@"Channel")]
	public class Channel 
	{

		private string _title;

		private string _description;

		private string _link;

		private string _copyright;

		private int? _id = default(int?);


		public Channel() {}


		[ProtoMember(2, IsRequired = false, Name=@"title", DataFormat = DataFormat.Default)]
		public string title
		{
			get { return _title; }
			set { _title = value; }
		}


		[ProtoMember(3, IsRequired = false, Name=@"description", DataFormat = DataFormat.Default)]
		public string description
		{
			get { return _description; }
			set { _description = value; }
		}


		[ProtoMember(4, IsRequired = false, Name=@"link", DataFormat = DataFormat.Default)]
		public string link
		{
			get { return _link; }
			set { _link = value; }
		}


		[ProtoMember(5, IsRequired = false, Name=@"copyright", DataFormat = DataFormat.Default)]
		public string copyright
		{
			get { return _copyright; }
			set { _copyright = value; }
		}


		[ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = DataFormat.TwosComplement)]
		public int? id
		{
			get { return _id; }
			set { _id = value; }
		}
	}
	#endregion

	#region FacetGroup
	[global::System.Serializable, ProtoContract(Name=@"FacetGroup")]
	public class FacetGroup 
	{
		private string _field;

		/// <summary>
		/// The facets of one group, filled on deserialization; field names the group under tag 1.
		/// </summary>
		private readonly List<Facet> _facets = new List<Facet>();

		public FacetGroup() {}


		[ProtoMember(2, Name=@"facets", DataFormat = DataFormat.Default)]
		public List<Facet> facets
		{
			get { return _facets; }
		}

		[ProtoMember(1, IsRequired = false, Name=@"field", DataFormat = DataFormat.Default)]
		public string field
		{
			get { return _field; }
			set { _field = value; }
		}
	}
	#endregion

	#region Facet
	/// <summary>
	/// Count is nullable so a missing count stays distinct from a count of zero.
	/// </summary>
	[global::System.Serializable, ProtoContract(Name=@"Facet")]
	public class Facet 
	{
		private string _value;

		private string _q;

		private string _label;

		private int? _count = default(int?);

		public Facet() {}


		[ProtoMember(1, IsRequired = false, Name=@"value", DataFormat = DataFormat.Default)]
		public string value
		{
			get { return _value; }
			set { _value = value; }
		}


		[ProtoMember(2, IsRequired = false, Name=@"count", DataFormat = DataFormat.TwosComplement)]
		public int? count
		{
			get { return _count; }
			set { _count = value; }
		}


		[ProtoMember(3, IsRequired = false, Name=@"q", DataFormat = DataFormat.Default)]
		public string q
		{
			get { return _q; }
			set { _q = value; }
		}


		[ProtoMember(4, IsRequired = false, Name=@"label", DataFormat = DataFormat.Default)]
		public string label
		{
			get { return _label; }
			set { _label = value; }
		}
	}
	#endregion
}
