using System;
using System.Runtime.Serialization;
using Galrilin.Phoenix.Core.Objects.Executable;


namespace Galrilin.Phoenix.Core.Objects.Common.Html
{
	/// <summary>
	/// A parameter id that represents a <see cref="HtmlObjectParameter">HtmlObjectParameter</see>.
	/// </summary>
	[Serializable]
	public class HtmlObjectParameterId : ParameterIdBase, IHtmlObjectParameterId
	{
		#region Constructors

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="id"></param>
		/// <param name="executableId"></param>
		public HtmlObjectParameterId(Guid id, Guid executableId)
			: base(id, executableId)
		{ }

		#endregion

		#region Serialization

		/// <summary>
		/// Constructor used during serialization.
		/// </summary>
		/// <param name="info">The serialization information.</param>
		/// <param name="context">The streaming context.</param>
		protected HtmlObjectParameterId(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{ }

		#endregion

		#region IHtmlObjectParameterId Members

		/// <summary>
		/// Gets the html object parameter of this parameter id.
		/// </summary>
		/// <returns></returns>
		public IHtmlObjectParameter GetHtmlObjectParameter()
		{
			// Returns null when the resolved parameter is not an IHtmlObjectParameter.
			return this.GetParameter() as IHtmlObjectParameter;
		}
		#endregion


	}
}
