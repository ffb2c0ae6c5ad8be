/*
 * Identifies a text result by its own id and its executable's id. GetTextObjectResult resolves it
 * through the base GetResult and returns null when the result found is not an ITextObjectResult.
 */
using System;
using System.Runtime.Serialization;
using Galrilin.Phoenix.Core.Objects.Executable;
using Galrilin.Phoenix.Core.Services;

namespace Galrilin.Phoenix.Core.Objects.Common.Text
{
	[Serializable]
	public class TextObjectResultId : ResultIdBase, ITextObjectResultId
	{
		#region Constructors
		
		public TextObjectResultId(Guid id, Guid executableId) : 
			base(id, executableId)
		{
		}
		
		protected TextObjectResultId(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}
		
		#endregion		
	
		#region Methods

		public ITextObjectResult GetTextObjectResult()
		{
			return GetResult() as ITextObjectResult;
		}

		#endregion
	}
}
