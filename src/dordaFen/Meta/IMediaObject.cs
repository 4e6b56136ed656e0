namespace dordaFen.Meta
{
	/// <summary>
	/// A media entry of a listing: its MIME type, its URL and the source named in the copyright.
	/// </summary>
	public interface IMediaObject
	{
		string type { get; }
		string url { get; }
		string source { get; }
	}
}
