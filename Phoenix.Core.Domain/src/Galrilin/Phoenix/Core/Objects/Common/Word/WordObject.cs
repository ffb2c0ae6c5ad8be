/*
 * Blob-backed object type that declares nothing beyond BlobObject. Its attributes make it
 * displayable, assignable as a source, and give a resource key for its friendly name. The
 * protected constructor lets serialization rebuild it through the base class from
 * SerializationInfo.
 */
using System;
using System.Runtime.Serialization;
using Galrilin.Phoenix.Core;
using Galrilin.Phoenix.Core.Types;
using Galrilin.Phoenix.Core.Objects;
using Galrilin.Phoenix.Core.Utils;
using Galrilin.Phoenix.Core.Services;
using Galrilin.Phoenix.Core.Data;
using Galrilin.Phoenix.Core.Data.Common;
using Galrilin.Phoenix.Core.Data.Enhancements;
using Galrilin.Phoenix.Core.Data.Queries;
using Galrilin.Phoenix.Core.Data.Annotations;
using Galrilin.Phoenix.Core.Archive;
using Galrilin.Phoenix.Core.Objects.Common.Binary;

namespace Galrilin.Phoenix.Core.Objects.Common.Word
{
	[Serializable]
	[DisplayableObject]
	[AssignableAsSource]
	[FriendlyName(typeof(WordObject), "Galrilin.Phoenix.Core.Objects.Common.Messages", "wordobject.friendly.name")]
	public class WordObject : BlobObject
	{

		public WordObject() 
		{
		}

		protected WordObject(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}

	}
}
