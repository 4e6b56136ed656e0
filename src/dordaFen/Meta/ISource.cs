namespace dordaFen.Meta
{
	/// <summary>
	/// The data source of a listing, named in the copyright line.
	/// </summary>
	public interface ISource
	{
		string value { get; }
	}
}
