namespace Galrilin.Phoenix.Core.Licensing
{
	/// <summary>
	/// An interface for a class that represents a product available to be licensed in Phoenix.
	/// </summary>
	public interface IProduct
	{
		/// <summary>
		/// A human-readable text key that uniquely identifies a product as deployed in the current Phoenix version.
		/// </summary>
		string Key { get; }

		/// <summary>
		/// The human-readable caption associated with the Product Key.
		/// </summary>
		string Label { get; }

		/// <summary>
		/// The unique numeric identifier of the product as it exists on the license server.
		/// </summary>
		ulong Code { get; }

		/// <summary>
		/// A hint to the software that the product should be displayed in the UI informing
		/// the end-user of what they are not licensed (or are licensed) for.
		/// </summary>
		bool DisplayIfUnlicensed { get; }

		/// <summary>
		/// Used to display product lines that may have sub-products shown in the display list.
		/// </summary>
		string ParentProduct { get; }
	}
}
