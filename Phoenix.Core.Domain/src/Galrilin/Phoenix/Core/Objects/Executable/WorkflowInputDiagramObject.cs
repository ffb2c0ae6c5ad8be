/*
 * Shows a workflow's external inputs as a fixed diagram object with three sections: worksheets,
 * data-source results from outside the workflow, and other inputs. BuildDetailSections walks every
 * step's data-source parameters and parameter groups to fill those sections, reusing section
 * objects found by their fixed ids. During a drag, HandleDragOver decides per hovered row whether
 * a worksheet or data-source result may be linked there and caches that choice in HoverItem and
 * LastHoverEffect. HandleDragDrop then rebinds every step parameter that points at the hovered
 * worksheet or result to the dropped object, and HandleDragLeave restores the expansion state and
 * back color saved in the Original* members.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.Serialization;
using System.Windows.Forms;
using Galrilin.Phoenix.Core.Data;
using Galrilin.Phoenix.Core.Diagramming;
using Galrilin.Phoenix.Core.Objects.Executable.Mapping;
using Galrilin.Phoenix.Core.Services;
using Galrilin.Phoenix.Core.Types;
using Galrilin.Phoenix.Core.Utils;
using Galrilin.Phoenix.Core.Workflow;

namespace Galrilin.Phoenix.Core.Objects.Executable
{
	/// <summary>
	/// The object cannot be deleted, swallows the Delete key, has no context menu, draws neither
	/// object type nor execution status, and shows a fixed caption and orange color.
	/// </summary>
	[Serializable]
	public class WorkflowInputDiagramObject : ExecutableDiagramObject
	{
		#region init fields with resource strings
		/// <summary>
		/// The three fixed section ids let BuildDetailSections find and reuse the same section
		/// objects across rebuilds, keeping their expanded state.
		/// </summary>
		[NonSerialized]
		private static readonly Color DefaultbackGroundColor = Color.Orange;
		/// <summary>
		/// Loaded once when the class is first used; the Text getter casts it to a string each time
		/// it is read.
		/// </summary>
		[NonSerialized]
		private static ResourceString CaptionText = ResourceStringHelper.GetExecutableResourceString("workflow.external.sources.diagram.caption");
		[NonSerialized]
		private static readonly Guid WorksheetsStandardId = new Guid("{6A099562-1A28-485c-9936-155921A729F9}");
		[NonSerialized]
		private static readonly Guid ResultsStandardId = new Guid("{D5FAD925-E2AD-403f-BD50-3503D88427BB}");
		[NonSerialized]
		private static readonly Guid OtherInputId = new Guid("{B37EB356-CF05-4732-A78B-34D7D03209CA}");
		#endregion

		#region Construction / Disposal

		public WorkflowInputDiagramObject(Guid executableId) : base(executableId)
		{
		}

		public WorkflowInputDiagramObject(IExecutable executable) : base(executable)
		{
		}

		/// <summary>
		/// Deserialization constructor; all state is restored by the base constructor, since this
		/// class adds no instance fields.
		/// </summary>
		protected WorkflowInputDiagramObject(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}

		/// <summary>
		/// The base drag information is kept unless the pointer is on a worksheet row. In that case
		/// it is replaced by an ObjectDragInformation carrying the worksheet, so drop targets see
		/// the same payload as for a worksheet dragged from elsewhere. The drag image comes from
		/// createWorksheetDragImage and is null when the diagram has no owner control.
		/// </summary>
		public override CustomDragInformation HandleStartDrag(Point point)
		{
			var customDragInformation = base.HandleStartDrag(point);

			ExecutableDiagramObjectDetailItem detailItem = GetDetailItemAtPoint(point);
			if (detailItem != null && detailItem.ListItem is WorksheetComponentId) // drag a worksheet
			{
				WorksheetComponentId componentId = detailItem.ListItem as WorksheetComponentId;
				var objectDragInformation = new ObjectDragInformation(componentId.Worksheet, null);
				var dragBitmap = createWorksheetDragImage(componentId.Worksheet);
				customDragInformation = new CustomDragInformation(dragBitmap, objectDragInformation);
			}
			return customDragInformation;
		}


		public override bool HandleDragOver(DragEventArgs drgevent, Point point)
		{
			// Starting from None means every early return and every failed check below leaves the
			// drop refused.
			drgevent.Effect = DragDropEffects.None;
			ResultDragInformation resultDragInformation = null;
			// Object payloads take precedence; result payloads are read only when no
			// ObjectDragInformation is present, so at most one of the two variables is non-null.
			ObjectDragInformation objectDragInformation = drgevent.Data.GetData(typeof (ObjectDragInformation)) as ObjectDragInformation;
			if (objectDragInformation == null)
				resultDragInformation = drgevent.Data.GetData(typeof (ResultDragInformation)) as ResultDragInformation;

			IExecutable executable = GetExecutable();
			// Don't start the drag operation if they are dragging the Oxygen object into itself!
			if (objectDragInformation != null && ReferenceEquals(objectDragInformation.Obj, executable) ||
				resultDragInformation != null && ReferenceEquals(resultDragInformation.Result.Executable, executable))
			{
				return false;
			}

			// Payloads from a different repository are refused outright, before any hover or
			// redraw work.
			if (objectDragInformation != null && !ReferenceEquals(objectDragInformation.Obj.Repository, executable.Repository) ||
				resultDragInformation != null && !ReferenceEquals(resultDragInformation.Result.Executable.Repository, executable.Repository))
			{
				return false;
			}

			var performRedraw = false;
			// Only worksheets and data-source results are handled; any other payload leaves Effect
			// at None and the method returns false without redrawing.
			if (objectDragInformation != null && objectDragInformation.Obj is IWorksheet ||
				resultDragInformation != null && resultDragInformation.Result is IDatasourceResult)
			{
				var modified = false;
				var changeBackColor = false;
				HandleDragOverExpansion(drgevent, ref changeBackColor, ref modified);

				var detailItem = GetDetailItemAtPoint(point);
				// While the pointer stays on the same item the cached effect is reused, so the
				// link checks and redraw run only when the hovered item changes.
				if (ReferenceEquals(detailItem, HoverItem))
					drgevent.Effect = LastHoverEffect;
				else
				{
					// Trace: moving from row A onto row B resets the cache to None, runs the
					// checks for B, and stores Link if they pass. Later DragOver events on B reuse
					// that stored effect.
					HoverItem = detailItem;
					LastHoverEffect = DragDropEffects.None;
					if (detailItem != null)
					{
						if (objectDragInformation != null)
						{
							IWorksheet worksheet = objectDragInformation.Obj as IWorksheet;
							// A dropped worksheet must live in the same repository and under its
							// data folder, and must differ from the worksheet it would replace.
							if (worksheet != null && worksheet.Repository != null && ReferenceEquals(worksheet.Repository, GetExecutable().Repository) &&
								worksheet.IsDescendentOf(GetExecutable().Repository.GetDataFolderObject()))
							{
								// A worksheet may replace a different worksheet row or any
								// data-source result row.
								if (detailItem.ListItem is WorksheetComponentId)
								{
									IWorksheet componentWorksheet = ((WorksheetComponentId) detailItem.ListItem).Worksheet;
									if (!ReferenceEquals(worksheet, componentWorksheet))
									{
										drgevent.Effect = DragDropEffects.Link;
										LastHoverEffect = drgevent.Effect;
									}
								}
								else if (detailItem.ListItem is IDatasourceResult)
								{
									drgevent.Effect = DragDropEffects.Link;
									LastHoverEffect = drgevent.Effect;
								}
							}
						}
						else if (resultDragInformation != null)
						{
							// This cast cannot fail, because reaching this branch means
							// objectDragInformation is null, so the condition guarding this block
							// required Result to be an IDatasourceResult.
							IDatasourceResultId datasourceResultId = (resultDragInformation.Result as IDatasourceResult).DatasourceResultId;
							// A dropped result must come from a step outside this workflow; a
							// result already shown on the target item is not offered as a link.
							if (datasourceResultId.GetExecutable() != null &&
								ReferenceEquals(datasourceResultId.GetExecutable().Repository, GetExecutable().Repository) &&
								!datasourceResultId.GetExecutable().IsDescendentOf(GetExecutable()))
							{
								if (detailItem.ListItem is IDatasourceResult)
								{
									IDatasourceResult detailItemDatasourceResult = detailItem.ListItem as IDatasourceResult;
									// This compares the identity of the two id objects, not their
									// values.
									if (!ReferenceEquals(datasourceResultId, detailItemDatasourceResult.DatasourceResultId))
									{
										drgevent.Effect = DragDropEffects.Link;
										LastHoverEffect = drgevent.Effect;
									}
								}
								else if (detailItem.ListItem is WorksheetComponentId)
								{
									drgevent.Effect = DragDropEffects.Link;
									LastHoverEffect = drgevent.Effect;
								}
							}
						}

						// A redraw is requested whether or not the link was allowed, so the hover
						// highlight follows the pointer onto the new row.
						performRedraw = true;
					}
					else
					{
						// The pointer is over no row, so the highlight is cleared and the cached
						// effect reset, so a later row is checked afresh.
						HoverItem = null;
						LastHoverEffect = DragDropEffects.None;
						performRedraw = true;
					}
				}

				// Cursor suspend and resume are paired under the same condition so the finally
				// block only resumes what was suspended.
				if (changeBackColor || modified || performRedraw)
					SuspendCursor();

				try
				{
					if (modified)
						RedrawDiagramObject();

					if (changeBackColor)
						SetDragBackColor(GetHoverColor());

					if (performRedraw)
						Invalidate();
				}
				finally
				{
					if (changeBackColor || modified || performRedraw)
						ResumeCursor();
				}
			}

			// The return value reports whether a link drop is currently allowed at this point.
			return (drgevent.Effect & DragDropEffects.Link) == DragDropEffects.Link;
		}

		/// <summary>
		/// Undoes the temporary changes made while the pointer was over the object: hover state,
		/// the object's own expansion, section expansion and back color.
		/// </summary>
		public override bool HandleDragLeave(DragEventArgs drgevent, Point point)
		{
			HoverItem = null;
			LastHoverEffect = DragDropEffects.None;

			// A null OriginalExpanded is treated as not expanded, so an object opened only for the
			// drag is collapsed again.
			if (!OriginalExpanded.GetValueOrDefault(false) && Expanded)
			{
				Expanded = false;
			}

			if (OriginalNonExpandedSections.Count > 0)
			{
				// Sections that were collapsed before the drag and opened by it are collapsed
				// again. Each toggle is bracketed by suspend and resume so the cursor is restored
				// even if the setter throws.
				foreach (var section in OriginalNonExpandedSections)
				{
					if (section.Expanded)
					{
						SuspendCursor();
						try
						{
							section.Expanded = false;
						}
						finally
						{
							ResumeCursor();

						}
					}
				}
				OriginalNonExpandedSections.Clear();
			}

			if (OriginalExpandedSections.Count > 0)
			{
				// The reverse case: sections that were expanded before the drag and closed by it
				// are reopened.
				foreach (var section in OriginalExpandedSections)
				{
					if (!section.Expanded)
					{
						SuspendCursor();
						try
						{
							section.Expanded = true;
						}
						finally
						{
							ResumeCursor();
						}
					}
				}
				OriginalExpandedSections.Clear();
			}

			// Color.Empty means no color was saved, so there is nothing to restore.
			if (OriginalBackColor != Color.Empty &&
				BackColor != OriginalBackColor)
			{
				SuspendCursor();

				try
				{
					SetDragBackColor(OriginalBackColor);
				}
				finally
				{
					ResumeCursor();
				}
			}
			// Resets the saved expansion flag to false rather than null, so the next drag starts
			// from a known value.
			OriginalExpanded = false;
			return base.HandleDragLeave(drgevent, point);
		}

		public override bool HandleDragDrop(DragEventArgs drgevent, Point point)
		{
			// Clearing the saved section lists before dropping keeps whatever expansion the drag
			// produced, because nothing is left for a later restore to undo.
			OriginalExpandedSections.Clear();
			OriginalNonExpandedSections.Clear();

			HoverItem = null;
			LastHoverEffect = DragDropEffects.None;

			// The drop handlers below trust drgevent.Effect as left by the last HandleDragOver
			// call, and they look up the row at the drop point again.
			ResultDragInformation resultDragInformation = null;
			ObjectDragInformation objectDragInformation = drgevent.Data.GetData(typeof (ObjectDragInformation)) as ObjectDragInformation;
			if (objectDragInformation == null)
			{
				resultDragInformation = drgevent.Data.GetData(typeof (ResultDragInformation)) as ResultDragInformation;
				if (resultDragInformation != null)
				{
					handleResultDrop(resultDragInformation, drgevent, point);
				}
			}
			else
			{
				handleObjectDrop(objectDragInformation, drgevent, point);
			}

			if (OriginalBackColor != Color.Empty &&
				BackColor != OriginalBackColor)
			{
				SuspendCursor();

				try
				{
					SetDragBackColor(OriginalBackColor);
				}
				finally
				{
					ResumeCursor();
				}
			}
			
			return base.HandleDragDrop(drgevent, point);
		}

		protected override void HandleDragOverExpansion(DragEventArgs drgevent, ref bool changeBackColor, ref bool performRedraw)
		{
			base.HandleDragOverExpansion(drgevent, ref changeBackColor, ref performRedraw);
		}

		/// <summary>
		/// A dropped worksheet rebinds parameters either away from the worksheet shown in a
		/// worksheet row or away from the result shown in a result row. Nothing happens unless the
		/// last drag-over allowed a link.
		/// </summary>
		private void handleObjectDrop(ObjectDragInformation objectDragInformation, DragEventArgs drgevent, Point point)
		{
			if ((drgevent.Effect & DragDropEffects.Link) == DragDropEffects.Link)
			{
				ExecutableDiagramObjectDetailItem detailItem = GetDetailItemAtPoint(point);
				if (detailItem != null)
				{
					IWorksheet worksheet = objectDragInformation.Obj as IWorksheet;
					if (worksheet != null)
					{
						if (detailItem.ListItem is WorksheetComponentId)
						{
							IWorksheet componentWorksheet = ((WorksheetComponentId) detailItem.ListItem).Worksheet;
							if (componentWorksheet != null &&
								!ReferenceEquals(worksheet, componentWorksheet))
							{
								replaceParametersUsingWorksheet(componentWorksheet, worksheet);
							}
						}
						else if (detailItem.ListItem is IResult)
						{
							IResult detailItemResult = detailItem.ListItem as IResult;
							if (detailItemResult != null)
							{
								replaceParametersUsingResult(detailItemResult, worksheet);
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Same as handleObjectDrop, except the dragged result becomes the new input, and a null
		/// result aborts the drop.
		/// </summary>
		private void handleResultDrop(ResultDragInformation resultDragInformation, DragEventArgs drgevent, Point point)
		{
			if ((drgevent.Effect & DragDropEffects.Link) == DragDropEffects.Link)
			{
				ExecutableDiagramObjectDetailItem detailItem = GetDetailItemAtPoint(point);
				if (detailItem != null && resultDragInformation.Result != null)
				{
					if (detailItem.ListItem is WorksheetComponentId)
					{
						replaceParametersUsingWorksheet(((WorksheetComponentId) detailItem.ListItem).Worksheet, resultDragInformation.Result);
					}
					else if (detailItem.ListItem is IResult)
					{
						replaceParametersUsingResult(detailItem.ListItem as IResult, resultDragInformation.Result);
					}
				}
			}
		}


		/// <summary>
		/// Rebinds every parameter of every workflow step whose current input is a result with the
		/// same Id.Id value as the hovered result. The match is by value, not by reference.
		/// Example: if steps S1 and S2 both read result R and worksheet W is dropped on R's row,
		/// both are rebound, except any whose CanAcceptObject(W) returns false. Nothing happens
		/// when the executable is not an IWorkflow.
		/// </summary>
		private void replaceParametersUsingResult<T>(IResult result, T input) where T : class
		{
			var workflow = GetExecutable() as IWorkflow;
			if (workflow != null)
			{
				foreach (IExecutable executable in workflow.Steps)
				{
					foreach (IDatasourceParameter datasourceParameter in executable.DatasourceParameters)
					{
						IResult datasourceParameterResult = datasourceParameter.InputObject as IResult;
						if (datasourceParameterResult != null &&
							datasourceParameterResult.Id.Id == result.Id.Id &&
							datasourceParameter.CanAcceptObject(input))
						{
							ObjectUtils.AttachExecutables(datasourceParameter, input);
						}
					}
					foreach (ParameterGroup paramGroup in executable.ParameterGroups)
					{
						foreach (IParameter parameter in paramGroup)
						{
							IResult resultParameter = parameter.InputObject as IResult;
							if (resultParameter != null &&
								resultParameter.Id.Id == result.Id.Id &&
								parameter.CanAcceptObject(input))
							{
								ObjectUtils.AttachExecutables(parameter, input);
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Same as replaceParametersUsingResult, but a parameter matches when its InputObject
		/// equals the hovered worksheet under object Equals.
		/// </summary>
		private void replaceParametersUsingWorksheet<T>(IWorksheet worksheet, T input) where T : class
		{
			var workflow = GetExecutable() as IWorkflow;
			if (workflow != null)
			{
				foreach (IExecutable executable in workflow.Steps)
				{
					foreach (IDatasourceParameter datasourceParameter in executable.DatasourceParameters)
					{
						if (Equals(datasourceParameter.InputObject, worksheet) &&
							datasourceParameter.CanAcceptObject(input))
						{
							ObjectUtils.AttachExecutables(datasourceParameter, input);
						}
					}
					foreach (ParameterGroup paramGroup in executable.ParameterGroups)
					{
						foreach (IParameter parameter in paramGroup)
						{
							if (Equals(parameter.InputObject, worksheet) &&
								parameter.CanAcceptObject(input))
							{
								ObjectUtils.AttachExecutables(parameter, input);
							}
						}
					}
				}
			}
		}

		#endregion

		#region Properties


		/// <summary>
		/// The getter ignores any value that was set and returns the fixed orange; the setter still
		/// forwards the value to the base class.
		/// </summary>
		public override Color BackColor
		{
			get
			{
				return DefaultbackGroundColor;
			}
			set
			{
				base.BackColor = value;
			}
		}

		/// <summary>
		/// Every section gets the same translucent orange (alpha 50), whichever section is passed
		/// in.
		/// </summary>
		protected override Color GetDetailSectionColor(ExecutableDiagramObjectDetailSection section)
		{
			return Color.FromArgb(50, Color.Orange);
		}

		public override string Text
		{
			get
			{
				return (string)CaptionText;
			}
			// The caption comes from resources, so assigned text is ignored.
			set { }
		}

		public override bool CanBeDeleted
		{
			get
			{
				return false;
			}
		}

		protected override void DrawObjectType(Graphics graphics, Point location)
		{
		}

		#endregion

		#region IDiagramRendererObject Implementation

		/// <summary>
		/// Rebuilds the three sections in a fixed order: worksheets, then results, then other. Each
		/// section's header and rows take consecutive vertical offsets. Example: if a cleared
		/// section measures 20 and each row 16, the worksheet header sits at 0, two worksheet rows
		/// at 20 and 36, and the results header at 52.
		/// </summary>
		protected override void BuildDetailSections()
		{
			if (DetailSections == null)
				DetailSections = new List<ExecutableDiagramObjectDetailSection>();

			// Dictionary.Add throws on a repeated id, so each section in DetailSections is
			// expected to carry a distinct id.
			var existingSections = new Dictionary<Guid, ExecutableDiagramObjectDetailSection>();
			for (var i = 0; i < DetailSections.Count; i++)
				existingSections.Add(DetailSections[i].Id, DetailSections[i]);

			DetailSections.Clear();
			// Connector points are cleared here so they can be worked out again for the new
			// layout.
			ClearBestConnectorPoints();

			var verticalOffset = 0.0f;

			var workflow = GetExecutable() as IWorkflow;


			ExecutableDiagramObjectDetailSection worksheetsSection = null;
			if (existingSections.ContainsKey(WorksheetsStandardId))
			{
				worksheetsSection = existingSections[WorksheetsStandardId];
				worksheetsSection.VerticalOffset = verticalOffset;
				// A reused section keeps its Expanded state, but its rows and recorded items are
				// emptied so the loop below does not add duplicates.
				worksheetsSection.DetailItems.Clear();
				worksheetsSection.ItemObjects.Clear();
			}
			else
			{
				worksheetsSection = new ExecutableDiagramObjectDetailSection(this,
				                                                             ResourceStringHelper.GetExecutableResourceString(
				                                                             	"input.diagram.worksheet.section.caption"),
				                                                             verticalOffset, WorksheetsStandardId);
			}
			verticalOffset += worksheetsSection.ClientRectangle.Height;

			if (workflow != null)
			{
				foreach (var executable in workflow.Steps)
				{
					// The same worksheet used by several parameters or steps appears only once,
					// because addWorksheetToWorksheetSection checks for duplicates.
					foreach (IDatasourceParameter datasourceParameter in executable.DatasourceParameters)
					{
						// A data-source parameter counts as an external worksheet only when it is
						// not mapped to a result, not mapped internally and has a mapped
						// worksheet.
						if (datasourceParameter.MappedResultId == null &&
							!datasourceParameter.IsMappedToInternalSource &&
							datasourceParameter.DatasourceMapping.MappedWorksheet != null)
						{
							addWorksheetToWorksheetSection(worksheetsSection, datasourceParameter.DatasourceMapping.MappedWorksheet,
							                               ref verticalOffset);
						}
					}
					foreach (var paramGroup in executable.ParameterGroups)
					{
						foreach (var parameter in paramGroup)
						{
							// Workflow parameters with no executable parameter behind them are
							// left out of the worksheet list.
							if (parameter is WorkflowParameter && (parameter as WorkflowParameter).ExecutableParameter == null)
							{
								// skip this!
							}
							else if (parameter.InputObject is IWorksheet)
							{
								addWorksheetToWorksheetSection(worksheetsSection, parameter.InputObject as IWorksheet, ref verticalOffset);
							}
						}
					}
				}
			}

			DetailSections.Add(worksheetsSection);

			ExecutableDiagramObjectDetailSection datasourceResultSection = null;
			if (existingSections.ContainsKey(ResultsStandardId))
			{
				datasourceResultSection = existingSections[ResultsStandardId];
				datasourceResultSection.VerticalOffset = verticalOffset;
				datasourceResultSection.DetailItems.Clear();
				datasourceResultSection.ItemObjects.Clear();
			}
			else
			{
				datasourceResultSection = new ExecutableDiagramObjectDetailSection(this,
				                                                                   ResourceStringHelper.GetExecutableResourceString(
				                                                                   	"input.diagram.datasource.result.section.caption"),
				                                                                   verticalOffset, ResultsStandardId);
			}
			// The results header is placed after all worksheet rows, because verticalOffset was
			// advanced by each added row.
			verticalOffset += datasourceResultSection.ClientRectangle.Height;

			if (workflow != null)
			{
				foreach (var executable in workflow.Steps)
				{
					// Data-source parameters are filtered with IsDescendentOf(workflow), while the
					// parameter-group loop below compares the producing step's Workflow reference.
					foreach (IDatasourceParameter datasourceParameter in executable.DatasourceParameters)
					{
						// Results produced by steps inside this workflow are internal and are not
						// listed.
						if (datasourceParameter.MappedResultId != null &&
							datasourceParameter.MappedResultId.GetExecutable() != null &&
							!datasourceParameter.MappedResultId.GetExecutable().IsDescendentOf(workflow))
						{
							addResultToDetailSection(datasourceResultSection, datasourceParameter.MappedResultId, ref verticalOffset);
						}
					}
					foreach (var paramGroup in executable.ParameterGroups)
					{
						foreach (var parameter in paramGroup)
						{
							// Only data-source result ids are listed here; other result kinds go
							// to the other section.
							if (parameter.MappedResultId is IDatasourceResultId &&
								parameter.MappedResultId.GetExecutable() != null &&
								!ReferenceEquals(parameter.MappedResultId.GetExecutable().Workflow, workflow))
							{
								addResultToDetailSection(datasourceResultSection, parameter.MappedResultId, ref verticalOffset);
							}
						}
					}
				}
			}

			DetailSections.Add(datasourceResultSection);

			ExecutableDiagramObjectDetailSection otherSection = null;
			if (existingSections.ContainsKey(OtherInputId))
			{
				otherSection = existingSections[OtherInputId];
				otherSection.VerticalOffset = verticalOffset;
				otherSection.DetailItems.Clear();
				otherSection.ItemObjects.Clear();
			}
			else
			{
				otherSection = new ExecutableDiagramObjectDetailSection(this,
				                                                        ResourceStringHelper.GetExecutableResourceString(
				                                                        	"input.diagram.other.section.caption"), verticalOffset,
				                                                        OtherInputId);
			}
			verticalOffset += otherSection.ClientRectangle.Height;

			if (workflow != null)
			{
				foreach (var executable in workflow.Steps)
				{
					// Only parameter groups are scanned for this section; data-source parameters
					// never add to it.
					foreach (var paramGroup in executable.ParameterGroups)
					{
						foreach (var parameter in paramGroup)
						{
							// Non data-source results from outside the workflow, and directly
							// assigned objects not mapped internally, go to the other section.
							if (parameter.MappedResultId != null && !(parameter.MappedResultId is IDatasourceResultId))
							{
								if (parameter.MappedResultId.GetExecutable() != null && !ReferenceEquals(parameter.MappedResultId.GetExecutable().Workflow, workflow))
								{
									addOtherToDetailSection(otherSection, parameter.MappedResultId, ref verticalOffset);
								}
							}
							else if (parameter.InputObject is IObject && !parameter.IsMappedToInternalSource)
							{
								addOtherToDetailSection(otherSection, parameter.InputObject as IObject, ref verticalOffset);
							}
						}
					}
				}
			}

			DetailSections.Add(otherSection);
		}

		public override bool HandleKeyDown(Keys keyCode, Keys modifier)
		{
			// Reporting Delete as handled keeps it from reaching the base handler, in line with
			// CanBeDeleted being false.
			if (keyCode == Keys.Delete)
				return true;

			return base.HandleKeyDown(keyCode, modifier);
		}

		/// <summary>
		/// Worksheet rows open the wrapped worksheet rather than the id wrapper, and other rows
		/// open their list item directly. The method returns false when the point is not on a row
		/// that has an item.
		/// </summary>
		public override bool HandleDoubleClick(Point point)
		{
			bool handled = false;
			ExecutableDiagramObjectDetailItem detailItem = GetDetailItemAtPoint(point);
			if (detailItem != null && detailItem.ListItem != null)
			{
				if (detailItem.ListItem is WorksheetComponentId)
					ServiceManager.PresentationService.MdiDisplayManager.DisplayObjectMdi(((WorksheetComponentId) detailItem.ListItem).Worksheet);
				else
					ServiceManager.PresentationService.MdiDisplayManager.DisplayObjectMdi(detailItem.ListItem);

				handled = true;
			}
			return handled;
		}

		/// <summary>
		/// Empty override, so no context menu is offered for this object.
		/// </summary>
		public override void SetupContextMenu(Point point)
		{
		}

		protected override bool DrawExecutionStatus
		{
			get
			{
				return false;
			}
		}

		#endregion

		#region Private Helper Methods
		/// <summary>
		/// Rows are matched by worksheet id, and the loop stops at the first match. When the
		/// section is collapsed, nothing is added and verticalOffset is unchanged. Unlike results,
		/// worksheets are not recorded in ItemObjects.
		/// </summary>
		private void addWorksheetToWorksheetSection(
			ExecutableDiagramObjectDetailSection worksheetSection,
			IWorksheet worksheet,
			ref float verticalOffset)
		{
			var componentId = new WorksheetComponentId(worksheet.Id);
			var found = false;

			foreach (var detailItem in worksheetSection.DetailItems)
			{
				if (detailItem.ListItem is WorksheetComponentId)
				{
					found = ((WorksheetComponentId)detailItem.ListItem).WorksheetId == worksheet.Id;
				}
				if (found)
					break;
			}

			if (!found && worksheetSection.Expanded)
			{
				var detailItem = new ExecutableDiagramObjectDetailItem(this, componentId, verticalOffset);
				verticalOffset += detailItem.ClientRectangle.Height;
				worksheetSection.DetailItems.Add(detailItem);
			}

		}

		/// <summary>
		/// A row is added only while the section is expanded and no row already holds the same
		/// result under Equals. The row's caption is prefixed with the owner's caption and a dot;
		/// an owner captioned "Load" gives the prefix "Load.".
		/// </summary>
		private void addResultToDetailSection(
			ExecutableDiagramObjectDetailSection datasourceResultSection,
			IResultId resultId,
			ref float verticalOffset)
		{
			if (datasourceResultSection.Expanded)
			{
				var found = false;
				for (var i = 0; i < datasourceResultSection.DetailItems.Count; i++)
				{
					if (Equals(datasourceResultSection.DetailItems[i].ListItem, resultId.GetResult()))
					{
						found = true;
						break;
					}
				}

				if (!found)
				{
					var detailItem = new ExecutableDiagramObjectDetailItem(this, resultId.GetResult(), verticalOffset);
					var captionPrefix = resultId.GetOwner().DisplayCaption + ".";
					detailItem.CaptionPreText = ResourceString.FromLiteral(captionPrefix);

					datasourceResultSection.DetailItems.Add(detailItem);
					verticalOffset += detailItem.ClientRectangle.Height;
				}
			}

			// Result ids are recorded even when the section is collapsed, unlike rows, which only
			// exist while expanded.
			if (!datasourceResultSection.ItemObjects.Contains(resultId))
			{
				datasourceResultSection.ItemObjects.Add(resultId);
			}
		}
		/// <summary>
		/// Works exactly like addResultToDetailSection, but for non data-source result ids in the
		/// other section.
		/// </summary>
		private void addOtherToDetailSection(
			ExecutableDiagramObjectDetailSection otherSection,
			IResultId resultId,
			ref float verticalOffset)
		{
			if (otherSection.Expanded)
			{
				var found = false;
				for (var i = 0; i < otherSection.DetailItems.Count; i++)
				{
					if (Equals(otherSection.DetailItems[i].ListItem, resultId.GetResult()))
					{
						found = true;
						break;
					}
				}

				if (!found)
				{
					var detailItem = new ExecutableDiagramObjectDetailItem(this, resultId.GetResult(), verticalOffset);
					var captionPrefix = resultId.GetOwner().DisplayCaption + ".";
					detailItem.CaptionPreText = ResourceString.FromLiteral(captionPrefix);

					otherSection.DetailItems.Add(detailItem);
					verticalOffset += detailItem.ClientRectangle.Height;
				}
			}

			if (!otherSection.ItemObjects.Contains(resultId))
			{
				otherSection.ItemObjects.Add(resultId);
			}
		}

		/// <summary>
		/// Directly assigned objects are wrapped in an OtherComponentId and matched by that id. As
		/// with worksheets, nothing goes into ItemObjects, and collapsed sections get no row.
		/// </summary>
		private void addOtherToDetailSection(
			ExecutableDiagramObjectDetailSection otherSection,
			IObject iObject,
			ref float verticalOffset)
		{
			var componentId = new OtherComponentId(iObject.Id);
			var found = false;

			foreach (var detailItem in otherSection.DetailItems)
			{
				if (detailItem.ListItem is OtherComponentId)
				{
					found = ((OtherComponentId)detailItem.ListItem).OtherId == iObject.Id;
				}
				if (found)
					break;
			}

			if (!found && otherSection.Expanded)
			{
				var detailItem = new ExecutableDiagramObjectDetailItem(this, componentId, verticalOffset);
				verticalOffset += detailItem.ClientRectangle.Height;
				otherSection.DetailItems.Add(detailItem);
			}
		}

		private WorkflowResult findWorkflowResult(IDatasourceResult dsResult)
		{
			var wfResult = dsResult as WorkflowResult;
			if (wfResult == null)
			{
				// Find associated workflow Result and use it in the redirect.
				var workflow = dsResult.Executable.Workflow;
				if (workflow != null)
				{
					foreach (var wfResult2 in workflow.DatasourceResults)
					{
						if (wfResult2.Id.Id == dsResult.Id.Id)
						{
							wfResult = wfResult2 as WorkflowResult;
							break;
						}
					}
				}
			}
			return wfResult;
		}

		/// <summary>
		/// Returns null when the diagram has no owner control. When no presentation service is
		/// available, GetDragBitmap receives a null image together with the worksheet caption.
		/// </summary>
		private Image createWorksheetDragImage(IWorksheet worksheet)
		{
			Image dragImage = null;
			if (Owner.Control != null)
			{
				// The worksheet's image index is used so no full worksheet needs to be built just
				// for the drag image.
				Image worksheetImage = null;
				if (ServiceManager.IsPresentationServiceAvailable)
				{
					// PI-5940: Constructing a WorksheetBase with $gdData takes seconds. Since we
					// only need this for the image, we prefer to use the ImageIndex on the IWorksheet.
					// This is only necessary for migrated oxygen files; natives will populate everything.
					worksheetImage = UIUtils.GlobalImageList.Images[(worksheet as IObject).ImageIndex];
				}
				dragImage = GetDragBitmap(worksheetImage, worksheet.DisplayCaption);
			}
			return dragImage;
		}

		#endregion

    }
}
