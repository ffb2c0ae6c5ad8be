/*
 * A library and palette item that exposes an executable result object, a settable new parent, a
 * selection flag and a Reset method.
 */
using Galrilin.Phoenix.Core.Objects;
using Galrilin.Phoenix.Core.Objects.Executable;

namespace Galrilin.Phoenix.Core.Library
{
	public interface IExecutableLibraryItem : ILibraryItem, IPaletteLibraryItem
	{
		IExecutable					ResultObject						{ get; }
		IObject						NewParent							{ get; set; }
		bool						Select								{ get; set; }

		void						Reset();
	}
}
