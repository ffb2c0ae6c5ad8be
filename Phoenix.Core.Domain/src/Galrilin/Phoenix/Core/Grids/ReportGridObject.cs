/*
 * Stores a report grid as a serializable library object: the grid control's state as a byte array,
 * an HTML rendering and a live WinForms control, plus a display image index and a fixed type name.
 */
using System;
using System.Runtime.Serialization;
using System.Windows.Forms;
using Galrilin.Phoenix.Core.Objects;
using Galrilin.Phoenix.Core.Utils;
using Galrilin.Phoenix.Core.Help;
using Galrilin.Phoenix.Core.Types;

namespace Galrilin.Phoenix.Core.Grids
{
	[Serializable]
	public class ReportGridObject : ObjectBase, IReportGrid
	{
		#region Fields

		private byte[] gridControlXML;
		/// <summary>
		/// Marked non-serialized, so a deserialized instance has a null Control while the byte
		/// array and the HTML are kept.
		/// </summary>
		[NonSerialized]
		private Control control;
		private string html;


		private int reportGridImageId = -1;
		#endregion

		#region Constructors
		/// <summary>
		/// Creates a new instance of ReportGridObject and assigns the given id.
		/// </summary>
		/// <param name="id">The id to be assigned to the report grid object.</param>
		public ReportGridObject(Guid id) : base(id)
		{
		}

		protected ReportGridObject(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}

		#endregion

		public byte[] GridControl
		{
			get{return gridControlXML;}
			set{gridControlXML = value;}
		}

		public Control Control
		{
			get { return control; }
			set { control = value; }
		}

		public string Html
		{
			get { return html; }
			set { html = value; }
		}

		/// <summary>
		/// The initial name comes from the grid resource strings under a fixed key.
		/// </summary>
		protected override ResourceString GetInitialObjectName()
		{
			return ResourceStringHelper.GetGridResourceString("report.grid.initial.object.name");
		}

		public override int ImageIndex
		{
			get
			{
				// -1 means not yet loaded; the lookup runs on the first read and its index is
				// cached in this per-instance field.
				if (this.reportGridImageId == -1)
				{
					this.reportGridImageId = ResourceUtils.GetImageFromResource(typeof (ReportGridObject),
					                                                            "Galrilin.Phoenix.Core.Images.reportGrid.png");
				}
				return this.reportGridImageId;
			}
		}

		public override string ObjectType
		{
			get
			{
				return "ReportGridObject";
			}
		}
	}
}
