/*
 * A report grid object that holds its grid control data as raw bytes and as HTML, and also exposes
 * help information.
 */
#region Namespaces
using Galrilin.Phoenix.Core.Help;
using Galrilin.Phoenix.Core.Objects;
using Galrilin.Phoenix.Core.Objects.Auditing;
#endregion

namespace Galrilin.Phoenix.Core.Grids
{
	public interface IReportGrid : IObject, IHelpInfoProvider
	{
		#region Public properties
		byte[] GridControl { get; set; }

		string Html { get; set; }

		#endregion
	}
}
