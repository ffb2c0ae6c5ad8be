using System;
using System.Collections.Generic;

namespace Galrilin.Phoenix.Core.Diagramming
{
	/// <summary>
	/// Class used to assist in several operations that is needed on the diagram object
	/// information class (DiagramInformation).  The primary function of this class is
	/// to do a ton of work on the diagram objects/connectors so that the auto arrange works
	/// properly.
	/// </summary>
	public class DiagramInformationHelper
	{
		#region Constants

		private const int columnItemPaddingVerticalSpace = 15;
		private const int columnWidthPaddingSpace = 50;
		private const int topPadding = 30;
		private const int leftPadding = 30;

		#endregion
		#region Constructors

		public DiagramInformationHelper()
		{}
		
		#endregion
		
		#region Public Methods

		/// <summary>
		/// Method that is called by the DiagramInformation class to create an
		/// auto arranged diagram.
		/// </summary>
		/// <param name="diagramInformation">
		/// The DiagramInformation object that contains the DiagramObjects
		/// and Connectors that we need to modifiy to make everything look
		/// nice and neat.
		/// </param>
		/// <remarks>
		/// This method assumes that a proper process tree exists for the automatic
		/// arrange.  If the Connectors have no logical end objects (no tree) then
		/// this assumes that each connector that is cut off is a "root" node and then
		/// each root node has all the children and their children.
		/// </remarks>
		public static void AutoArrangeObjects(DiagramInformation diagramInformation)
		{
			DiagramInformationHelper helper = new DiagramInformationHelper();
			// A box reachable along several paths appears several times in the tree;
			// getLevelObjects keeps only its first occurrence.
			ProcessNodeCollection process = diagramInformation.GetAsProcessTree();
			
			List<List<ProcessNode>> levelObjects = helper.getLevelObjects(process);
			
			int maxColumnHeight = helper.getMaxColumnHeight(levelObjects);
			
			// Columns are laid out left to right starting 30 pixels in; each call returns the left
			// edge of the next column.
			int X = leftPadding;
			
			for (int i=0; i<levelObjects.Count; ++i)
			{
				X = helper.arrangeLevel(process, i, levelObjects, maxColumnHeight, X);
			}
		}
		
		#endregion
		
		#region Private Methods
		
		/// <summary>
		/// Method that is used to arrange each column level (centered around the 
		/// tallest column position).
		/// </summary>
		/// <param name="process">
		/// The process nodes that we are to modifify the diagram objects for.
		/// </param>
		/// <param name="level">
		/// The level that we are currently arranging.
		/// </param>
		/// <param name="levelObjects">
		/// All the level objects as a list of list of process nodes.  Each
		/// index inside of the list is the level which the list stores off
		/// of the respective level.
		/// </param>
		/// <param name="maxColumnHeight">
		/// The maximum column height that exists.
		/// </param>
		/// <param name="leftSide">
		/// The left most position that is to be used.
		/// </param>
		/// <returns>
		/// The left position of the next column.
		/// </returns>
		private int arrangeLevel(ProcessNodeCollection process, int level, List<List<ProcessNode>> levelObjects, int maxColumnHeight, int leftSide)
		{
			List<ProcessNode> nodes = levelObjects[level];
			
			int columnHeight = getColumnHeight(nodes);
			int columnWidth = getColumnWidth(nodes);
			
			// Centres the column vertically. Example: a tallest column of 300 and this column at
			// 150 gives Y = 75 + 30 = 105.
			int Y = ((maxColumnHeight - columnHeight) / 2) + topPadding;
			
			for (int i=0; i<nodes.Count; ++i)
			{
				DiagramObject diagramObject = nodes[i].DiagramObject;
				
				// Centres each box horizontally in the column. Example: a column 200 wide and a
				// box 120 wide puts the box 40 pixels past leftSide.
				diagramObject.X = leftSide + ((columnWidth - diagramObject.Width) / 2);
				diagramObject.Y = Y;
				
				Y += (diagramObject.Height + columnItemPaddingVerticalSpace);
			}
			
			// The next column starts after this column's widest box plus a 50 pixel gap.
			return leftSide + columnWidth + columnWidthPaddingSpace;
		}
		
		/// <summary>
		/// Gets the tallest column available in any of the levels.
		/// </summary>
		/// <param name="objects">
		/// All the object levels that we need to find the max column height for.
		/// </param>
		/// <returns>
		/// </returns>
		private int getMaxColumnHeight(List<List<ProcessNode>> objects)
		{
			int retMax = 0;
			
			for (int i=0; i<objects.Count; ++i)
			{
				int height = getColumnHeight(objects[i]);
				if (height > retMax)
				{
					retMax = height;
				}
			}
			
			return retMax;
		}
		
		/// <summary>
		/// Gets the total height for the objects including space.
		/// </summary>
		/// <param name="objects">
		/// The process nodes that we want to calculate the height for.
		/// </param>
		/// <returns>
		/// Returns the total height of the column.
		/// </returns>
		private int getColumnHeight(List<ProcessNode> objects)
		{
			int retColumnHeight = 0;
			
			for (int i=0; i<objects.Count; ++i)
			{
				retColumnHeight += objects[i].DiagramObject.Height;
				
				// Padding goes only between boxes, so n boxes add n - 1 gaps of 15. Example:
				// heights 75 and 75 give 165.
				if (i != (objects.Count - 1))
				{
					retColumnHeight += columnItemPaddingVerticalSpace;
				}
			}
			
			return retColumnHeight;
		}
		
		/// <summary>
		/// Gets the width of the widest column in the process nodes.
		/// </summary>
		/// <param name="objects">
		/// The objects that we want to derive the width from.
		/// </param>
		/// <returns>
		/// </returns>
		private int getColumnWidth(List<ProcessNode> objects)
		{
			int retMaximumWidth = 0;
			
			for (int i=0; i<objects.Count; ++i)
			{
				if (objects[i].DiagramObject.Width > retMaximumWidth)
				{
					retMaximumWidth = objects[i].DiagramObject.Width;
				}
			}
			
			return retMaximumWidth;
		}
		
		/// <summary>
		/// Gets all the objects stored as a list of lists that
		/// are stored by level.
		/// </summary>
		/// <param name="process">
		/// The process tree that we need to get the level objects from.
		/// </param>
		/// <returns>
		/// A list of a list of process nodes that are organized by level.
		/// </returns>
		private List<List<ProcessNode>> getLevelObjects(ProcessNodeCollection process)
		{
			List<List<ProcessNode>> retLevelObjects = new List<List<ProcessNode>>();
			List<DiagramObject> countedObjects = new List<DiagramObject>();
			
			this.getLevelObjects(process, retLevelObjects, countedObjects);

			return retLevelObjects;
		}
		
		
		/// <summary>
		/// Recursive method that actually creates the list of level objects.
		/// </summary>
		/// <param name="process">
		/// The process tree that we need to create the level objects for.
		/// </param>
		/// <param name="objects">
		/// The object list build up so far.
		/// </param>
		/// <param name="countedObjects">
		/// The objects that we have already counted.  This is needed to 
		/// omit adding an object multiple times if it falls on more than
		/// 1 level.
		/// </param>
		private void getLevelObjects(ProcessNodeCollection process, List<List<ProcessNode>> objects, List<DiagramObject> countedObjects)
		{
			for (int i=0; i<process.Count; ++i)
			{
				// The first visit decides a box's level; later visits at deeper levels are
				// skipped, together with their subtrees.
				if (!countedObjects.Contains(process[i].DiagramObject))
				{
					// Grows the list of levels as needed, so a level can be left empty only if no
					// node reaches it first.
					while (objects.Count <= process[i].Level)
					{
						objects.Add(new List<ProcessNode>());
					}
					
					objects[process[i].Level].Add(process[i]);
					countedObjects.Add(process[i].DiagramObject);
					
					this.getLevelObjects(process[i].Children, objects, countedObjects);
				}
			}
		}
		#endregion
	}
}
