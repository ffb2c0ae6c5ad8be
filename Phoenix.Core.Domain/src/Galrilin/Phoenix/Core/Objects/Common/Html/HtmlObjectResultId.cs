using System;
using System.Runtime.Serialization;
using Galrilin.Phoenix.Core.Objects.Executable;

namespace Galrilin.Phoenix.Core.Objects.Common.Html
{
	/// <summary>
	/// A result id that represents a <see cref="HtmlObject">HtmlObject</see>.
	/// </summary>
	[Serializable]
	public class HtmlObjectResultId : ResultIdBase, IHtmlObjectResultId
	{
		#region Constructors

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="id"></param>
		/// <param name="executableId"></param>
		public HtmlObjectResultId(Guid id, Guid executableId)
			: base(id, executableId)
		{ }
		#endregion

		#region Serialization

		/// <summary>
		/// Constructor used during serialization
		/// </summary>
		/// <param name="info"></param>
		/// <param name="context"></param>
		protected HtmlObjectResultId(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{ }
		#endregion

		#region IHtmlObjectResultId Members

		/// <summary>
		/// Gets the html object result of this result id.
		/// </summary>
		/// <returns></returns>
		public IHtmlObjectResult GetHtmlObjectResult()
		{
			// Returns null when the resolved result is not an IHtmlObjectResult.
			return this.GetResult() as IHtmlObjectResult;
		}
		#endregion

	}
}
