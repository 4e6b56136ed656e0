using System.Collections.Generic;

namespace dordaFen.Meta
{
	/// <summary>
	/// A search result as ImagesProvider reads it: its listings.
	/// </summary>
	public interface IResult
	{
		List<IItem> iitems { get; }
	}
}
