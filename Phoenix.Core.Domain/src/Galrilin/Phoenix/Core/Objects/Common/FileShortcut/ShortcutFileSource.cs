/*
 * Represents an external file source for a shortcut object; it adds only constructors and a
 * refresh step that returns a SourceRefreshResult built with true without reading any file.
 */
using Galrilin.Phoenix.Core.Objects.Executable;
using Galrilin.Phoenix.Core.Data;
using System;
using System.Runtime.Serialization;

namespace Galrilin.Phoenix.Core.Objects.Common.FileShortcut
{
	[Serializable]
	[EmbeddedInformation(typeof(ExternalFileSource), "Galrilin.Phoenix.Core.Objects.Messages", "external.source.group")]
	public class ShortcutFileSource : ExternalFileSource
	{
		public ShortcutFileSource()
		{
		}

		/// <summary>
		/// Passes the owning object's id on to the base source.
		/// </summary>
		public ShortcutFileSource(Guid ownerObjectId) : base(ownerObjectId)
		{
		}

		protected ShortcutFileSource(SerializationInfo info, StreamingContext context) 
			: base(info, context)
		{

		}
		protected override SourceRefreshResult PerformRefreshFromSource()
		{
			// No refresh from source needed for shortcut object.
			return new SourceRefreshResult(true);
		}
	}
}
