/*
 * BinaryObjectResult subtype that adds no behavior. Each constructor forwards the name, and
 * optionally the executable's Guid or the executable itself, to the base, and the protected one
 * rebuilds instances from SerializationInfo during deserialization.
 */
using System;
using System.Runtime.Serialization;
using Galrilin.Phoenix.Core.Types;
using Galrilin.Phoenix.Core.Objects;
using Galrilin.Phoenix.Core.Utils;
using Galrilin.Phoenix.Core.Objects.Common.Binary;
using Galrilin.Phoenix.Core.Objects.Executable;
using Galrilin.Phoenix.Core.Services;

namespace Galrilin.Phoenix.Core.Objects.Common.Word
{
	[Serializable]
	public class WordObjectResult : BinaryObjectResult
	{

		public WordObjectResult(ResourceString name) : base(name)
		{
		}

		public WordObjectResult(ResourceString name, Guid executableId) : base(name, executableId)
		{
		}

		public WordObjectResult(ResourceString name, IExecutable executable) : base(name, executable)
		{
		}

		protected WordObjectResult(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}

	}
}
