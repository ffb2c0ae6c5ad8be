/*
 * Binary result type that adds no behavior. Its constructors pass the name, and optionally the
 * executable's Guid or the executable itself, to BinaryObjectResult, and the protected one
 * rebuilds instances during deserialization.
 */
using System;
using System.Runtime.Serialization;
using Galrilin.Phoenix.Core.Objects.Common.Binary;
using Galrilin.Phoenix.Core.Objects.Executable;
using Galrilin.Phoenix.Core.Types;

namespace Galrilin.Phoenix.Core.Objects.Common.Pdf
{
	[Serializable]
	public class PdfObjectResult : BinaryObjectResult
	{
		public PdfObjectResult(ResourceString name) : base(name)
		{
		}

		public PdfObjectResult(ResourceString name, Guid executableId) : base(name, executableId)
		{
		}

		public PdfObjectResult(ResourceString name, IExecutable executable) : base(name, executable)
		{
		}

		protected PdfObjectResult(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}
	}
}
