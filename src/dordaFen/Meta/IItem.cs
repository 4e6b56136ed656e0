using System.Collections.Generic;

namespace dordaFen.Meta
{
	/// <summary>
	/// A listing as ImagesProvider turns it into an ImageInfo: title, place, kind, media and the
	/// parts of its caption and copyright line.
	/// </summary>
	public interface IItem
	{
		string global_id { get; }
		string title { get; }
		string type { get; }
		string city { get; }
		List<string> categories { get; }
		int? length { get; }
		double? duration { get; }
		List<IMediaObject> imedia_objects { get; }
		ISource isource { get; }
		string organisationName { get; }
		string difficultyText { get; }

		string GetAttribute(string key, string defaultValue);
	}
}
