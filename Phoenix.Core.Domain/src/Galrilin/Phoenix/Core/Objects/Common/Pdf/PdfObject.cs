/*
 * Blob-backed object type with no members of its own. Attributes mark it displayable and
 * assignable as a source and give a resource key for its friendly name, and the protected
 * constructor supports deserialization.
 */
using System;
using System.Runtime.Serialization;
using Galrilin.Phoenix.Core.Objects;
using Galrilin.Phoenix.Core.Objects.Common.Binary;

namespace Galrilin.Phoenix.Core.Objects.Common.Pdf
{
	[Serializable]
	[DisplayableObject]
	[AssignableAsSource]
	[FriendlyName(typeof (PdfObject), "Galrilin.Phoenix.Core.Objects.Common.Messages", "pdfobject.friendly.name")]
	public class PdfObject : BlobObject
	{
		public PdfObject()
		{
		}

		protected PdfObject(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}
	}
}
