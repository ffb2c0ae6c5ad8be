using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Runtime.Serialization;
using System.Windows.Forms;
using Microsoft.Practices.ServiceLocation;
using Galrilin.Phoenix.Core.Utils;

namespace Galrilin.Phoenix.Core.Diagramming
{
    #region DiagramObject

   /// <summary>
   /// Stores information about an object in a diagram.
   /// </summary>
   [Serializable]
   public abstract class DiagramObject : DrawnObjectBase, IComparable, ICloneable
   {
      [NonSerialized]
      internal const int PLACE_HOLDER_ALPHA = 128;
      
      [NonSerialized]
      private static readonly Color SELECTION_BOX_COLOR = Color.Black;
      
      [NonSerialized]
      private bool selected;
      
      [NonSerialized]
      private const int SELECTION_RECTANGLE_HEIGHT = 10;
      
      [NonSerialized]
      private const int SELECTION_RECTANGLE_WIDTH = 10;

      private DiagramObject placeHolderObject;
      private int shadowOffset;
      private Rectangle clientRectangle;
      private Color shadowColor = Color.Empty;
      private Size minimumSize;
      private int zIndex = 1;
      private object tag;
      private Guid associatedObjectId;
      private bool autoSize;
      private bool isPlaceHolder;
      private bool hasBeenMovedByUser;

      [field: NonSerialized]
      private event EventHandler<DiagramObjectEventArgs> selectedChanged;

      /// <summary>
      /// Default constructor.
      /// </summary>
      public DiagramObject()
      {
         // This virtual call runs before any derived constructor body, so overrides must not
         // depend on derived fields.
         minimumSize = GetInitialMinimumSize();
      }

      /// <summary>
      /// Constructor used for serialization.
      /// </summary>
      /// <param name="info">Serialization information about the object.</param>
      /// <param name="context">Streaming context.</param>
      protected DiagramObject(SerializationInfo info, StreamingContext context) : base(info, context)
      {
      }

      /// <summary>
      /// Flag reporting whether an instance of an object can be added to the collection in which it is add or updated.
      /// Typically before an object is added to a collection, a new instance of the object is consumed to allow the
      /// user to set the properties for the new instance before adding it to the collection, so this flag will only
      /// apply to new objects.
      /// </summary>
      public virtual bool CanBeAdded
      {
         get { return true; }
      }
      
      /// <summary>
      /// Returns/sets whether or not the user has moved the object.
      /// </summary>
      public bool HasBeenMovedByUser {
         get { return hasBeenMovedByUser; }
         set {
            // The diagram is flagged as modified only on an actual change, so repeated assignments
            // do not mark it dirty.
            if (hasBeenMovedByUser != value)
            {
               hasBeenMovedByUser = value;
               FlagDiagramInformationModified();
            }
         }
      }
      
      
      #region Public Properties

      /// <summary>
      /// Returns/sets the client rectangle for the diagram object.
      /// </summary>
      public virtual Rectangle ClientRectangle
      {
         get { return clientRectangle; }
         set
         {
            // The equality check happens before clamping, so assigning an out-of-range value equal
            // to nothing stored still goes through the clamp path. This setter applies even while
            // AutoSize is on.
            if (clientRectangle != value)
            {
               // Size is clamped to at least MinimumSize and the origin to non-negative values.
               // Example: (-5, 10, 20, 40) with minimum 30x30 becomes (0, 10, 30, 40).
               if (value.Height < minimumSize.Height)
               {
                  value.Height = minimumSize.Height;
               }
               if (value.Width < minimumSize.Width)
               {
                  value.Width = minimumSize.Width;
               }
               if (value.X < 0)
               {
                  value.X = 0;
               }
               if (value.Y < 0)
               {
                  value.Y = 0;
               }
               clientRectangle = value;
               FlagDiagramInformationModified();
               InvalidateParentControl();
            }
         }
      }

      /// <summary>
      /// Returns/sets the width for the diagram object.
      /// </summary>
      public virtual int Width
      {
         get { return clientRectangle.Width; }
         set
         {
            if (!autoSize)
            {
               // Values below the minimum are raised to it. While AutoSize is true, the assignment
               // is ignored entirely.
               int width = value >= minimumSize.Width ? value : minimumSize.Width;
               clientRectangle = new Rectangle(clientRectangle.X, clientRectangle.Y, width, clientRectangle.Height);
               FlagDiagramInformationModified();
               InvalidateParentControl();
            }
         }
      }

      /// <summary>
      /// Returns/sets the height for the diagram object.
      /// </summary>
      public virtual int Height
      {
         get { return clientRectangle.Height; }
         set
         {
            if (!autoSize)
            {
               int height = value >= minimumSize.Height ? value : minimumSize.Height;
               clientRectangle = new Rectangle(clientRectangle.X, clientRectangle.Y, clientRectangle.Width, height);
               FlagDiagramInformationModified();
               InvalidateParentControl();
            }
         }
      }

      /// <summary>
      /// Returns/sets whether the objects size as such to fit it's content.
      /// </summary>
      public bool AutoSize
      {
         get { return autoSize; }
         set
         {
            if (autoSize != value)
            {
               if (value)
               {
                  // The fit runs before autoSize is set to true, while the size setters still
                  // accept writes.
                  DetermineOptimalDimensions();
               }
               autoSize = value;
               FlagDiagramInformationModified();
               InvalidateParentControl();
            }
         }
      }

      /// <summary>
      /// Returns/sets the X-coordinate for the origin of the diagram object.
      /// </summary>
      public virtual int X
      {
         get { return clientRectangle.X; }
         set
         {
            if (value != X)
            {
               // Negative coordinates are clamped to 0. Objects never sit left of or above the
               // diagram origin.
               if (value < 0)
               {
                  value = 0;
               }
               clientRectangle = new Rectangle(value, clientRectangle.Y, clientRectangle.Width, clientRectangle.Height);
               FlagDiagramInformationModified();
               InvalidateParentControl();
            }
         }
      }

      /// <summary>
      /// Returns/sets the Y-coordinate for the origin of the diagram object.
      /// </summary>
      public virtual int Y
      {
         get { return clientRectangle.Y; }
         set
         {
            if (value != Y)
            {
               if (value < 0)
               {
                  value = 0;
               }
               clientRectangle = new Rectangle(clientRectangle.X, value, clientRectangle.Width, clientRectangle.Height);
               FlagDiagramInformationModified();
               InvalidateParentControl();
            }
         }
      }

      /// <summary>
      /// Returns/sets the location of the diagram object.
      /// </summary>
      public virtual Point Location
      {
         get { return clientRectangle.Location; }
         set
         {
            if (value != clientRectangle.Location)
            {
               // Each coordinate is clamped to 0 independently, for the same reason as X and Y.
               int posX = value.X < 0 ? 0 : value.X;
               int posY = value.Y < 0 ? 0 : value.Y;
               clientRectangle = new Rectangle(posX, posY, clientRectangle.Width, clientRectangle.Height);
               FlagDiagramInformationModified();
               InvalidateParentControl();
            }
         }
      }

      /// <summary>
      /// Returns/sets the size of the diagram object.
      /// </summary>
      public virtual Size Size
      {
         get { return clientRectangle.Size; }
         set
         {
            // Ignored while AutoSize is true. Each dimension is raised independently to its
            // minimum.
            if (!autoSize && value != clientRectangle.Size)
            {
               int height = value.Height >= minimumSize.Height ? value.Height : minimumSize.Height;
               int width = value.Width >= minimumSize.Width ? value.Width : minimumSize.Width;
               clientRectangle = new Rectangle(clientRectangle.X, clientRectangle.Y, width, height);
               FlagDiagramInformationModified();
               InvalidateParentControl();
            }
         }
      }

      /// <summary>
      /// Returns/sets the minimum size the diagram object can be during resizes.
      /// </summary>
      public virtual Size MinimumSize
      {
         get { return minimumSize; }
         set
         {
            if (minimumSize != value)
            {
               minimumSize = value;
               // Growth goes through Width and Height, so with AutoSize on, the current size may
               // stay below the new minimum.
               if (Width < minimumSize.Width)
               {
                  Width = minimumSize.Width;
               }
               if (Height < minimumSize.Height)
               {
                  Height = minimumSize.Height;
               }
               FlagDiagramInformationModified();
            }
         }
      }

      /// <summary>
      /// Returns/sets the minimum width the diagram object can be during resizes.
      /// </summary>
      public virtual int MinimumWidth
      {
         get { return minimumSize.Width; }
         set
         {
            if (value != MinimumWidth)
            {
               // Unlike MinimumSize, this only stores the value and never enlarges the current
               // width.
               minimumSize = new Size(value, minimumSize.Height);
               FlagDiagramInformationModified();
               InvalidateParentControl();
            }
         }
      }

      /// <summary>
      /// Returns/sets the minimum height the diagram object can be during resizes.
      /// </summary>
      public virtual int MinimumHeight
      {
         get { return minimumSize.Height; }
         set
         {
            if (value != MinimumHeight)
            {
               // Only stores the value. The current height is left as is even if it is now below
               // the minimum.
               minimumSize = new Size(minimumSize.Width, value);
               FlagDiagramInformationModified();
               InvalidateParentControl();
            }
         }
      }
      
      /// <summary>
      /// Returns/sets whether the diagram object is a place holder.
      /// </summary>
      public bool IsPlaceHolder
      {
         get { return isPlaceHolder; }
         set
         {
            if (isPlaceHolder != value)
            {
               isPlaceHolder = value;
               FlagDiagramInformationModified();
               InvalidateParentControl();
            }
         }
      }

      /// <summary>
      /// Returns/sets the diagram object that this object is a place holder for.
      /// </summary>
      public DiagramObject PlaceHolderObject
      {
         get { return placeHolderObject; }
         set
         {
            if (!ReferenceEquals(placeHolderObject, value))
            {
               placeHolderObject = value;
               FlagDiagramInformationModified();
            }
         }
      }

      /// <summary>
      /// Returns/sets the background color for the diagram object.
      /// </summary>
      public override Color BackColor
      {
         // Reading BackColor returns the drawing colour, so a placeholder reports its
         // half-transparent colour. ApplyFromObject then copies that alpha onto the target.
         get { return GetDrawingBackColor(); }
         set { base.BackColor = value; }
      }

      /// <summary>
      /// Returns/sets the shadow color for the diagram object.
      /// </summary>
      public Color ShadowColor
      {
         // Like BackColor, this returns the placeholder-adjusted colour rather than the stored
         // one.
         get { return GetDrawingShadowColor(); }
         set
         {
            if (shadowColor != value)
            {
               shadowColor = value;
               FlagDiagramInformationModified();
               InvalidateParentControl();
            }
         }
      }

      /// <summary>
      /// Returns/sets the shadow offset for the diagram object.
      /// </summary>
      public int ShadowOffset
      {
         get { return shadowOffset; }
         set
         {
            if (shadowOffset != value)
            {
               shadowOffset = value;
               FlagDiagramInformationModified();
               InvalidateParentControl();
            }
         }
      }

      /// <summary>
      /// Returns/sets whether or not the object is selected.
      /// </summary>
      public bool Selected
      {
         get { return selected; }
         set
         {
            if (value != selected)
            {
               // The field is updated and OnSelectedChanged runs before the diagram is notified,
               // so overrides see the new state first.
               selected = value;
               OnSelectedChanged();

               if (selected)
               {
                  // Selecting repaints the whole parent control to draw the box and handles.
                  // Unselecting only repaints the area around the box.
                  InvalidateParentControl();
                  if (DiagramInformation != null)
                  {
                     DiagramInformation.NotifyOfDiagramObjectSelected(this);
                  }
               }
               else
               {
                  clearSelectionBox();
                  if (DiagramInformation != null)
                  {
                     DiagramInformation.NotifyOfDiagramObjectUnselected(this);
                  }
               }
               
            }
         }
      }

      /// <summary>
      /// Returns/sets the z-order of the diagram object in the diagram.
      /// </summary>
      public int ZIndex
      {
         get { return zIndex; }
         set
         {
            if (zIndex != value)
            {
               zIndex = value;
               // Changing ZIndex re-sorts the whole owner list at once. Owner must be a non-null
               // DiagramObjectCollection here, otherwise the cast or the Sort call throws.
               getOwnerList().Sort();
               FlagDiagramInformationModified();
               InvalidateParentControl();
            }
         }
      }

      /// <summary>
      /// Returns/sets the id of the associated object.
      /// </summary>
      public Guid AssociatedObjectId
      {
         get { return associatedObjectId; }
         set
         {
            if (associatedObjectId != value)
            {
               // The old id is passed along so the diagram can re-index this object under the new
               // id. Without a diagram, only the field changes.
               Guid previousId = associatedObjectId;
               associatedObjectId = value;
               if (DiagramInformation != null)
               {
                  DiagramInformation.ChangeAssociatedId(this, previousId, associatedObjectId);
               }
               FlagDiagramInformationModified();
            }
         }
      }

      /// <summary>
      /// Returns/sets object to be associated with the diagram object.  It is the callers responsibility to determine how
      /// the tag object is to be displayed (if at all).
      /// </summary>
      public object Tag
      {
         get { return tag; }
         set
         {
            if (value != tag)
            {
               // A Tag must be serializable, since Clone and persistence serialize this object
               // together with its Tag. Null is allowed and clears the tag.
               if (value != null && !(value.GetType().IsSerializable))
               {
                  throw new ArgumentException((string) ResourceStringHelper.GetDiagrammingResourceString("tag.must.be.serializable"), "value");
               }
               tag = value;
               FlagDiagramInformationModified();
            }
         }
      }
      
      /// <summary>
      /// Returns text for the hover popup when hovering over this diagram object.
      /// </summary>
      public virtual string HoverText
      {
         get { return "Test"; }
      }

      /// <summary>
      /// Returns flag whether the object can be deleted.
      /// </summary>
      public virtual bool CanBeDeleted
      {
         get { return true; }
      }


      #endregion

      #region Public Methods

      /// <summary>
      /// Determines the dimensions that best fit the objects content.
      /// </summary>
      public virtual void DetermineOptimalDimensions()
      {
      }

      /// <summary>
      /// Determines the width that best fits the objects text.
      /// </summary>
      public virtual void DetermineOptimalWidth()
      {
         Rectangle clipRectangle = Rectangle.Round(GetTextClipRectangle());
         // The padding between the client and text rectangles is 4 + 2 * BorderWidth, rounded.
         // Example: width 100 with border 1 gives a clip width of 94, so the buffer is 6.
         int noBuffer = ClientRectangle.Width - clipRectangle.Width;

         float textWidth = 0.0f;
         if (Text != string.Empty)
         {
            // Only the widest single word is measured, so the width fits the longest word and the
            // remaining text wraps onto further lines.
            string[] textSplit = Text.Split(' ');
            Graphics graphics = GetGraphics();
            if (graphics != null)
            {
               using (graphics)
               {
                  foreach (string s in textSplit)
                  {
                     // Words are measured one at a time with this object's Font, and each result
                     // is rounded up to whole pixels.
                     SizeF textSize = graphics.MeasureString(s, Font);
                     int width = (int) Math.Ceiling(textSize.Width);
                     if (width > textWidth)
                     {
                        textWidth = width;
                     }
                  }
               }
            }
         }
         int wordWidth = (int) textWidth;
         // Padding is added only when some text was measured. An empty text, or no Graphics
         // available, leaves the width at zero before the minimum rules apply.
         if (wordWidth != 0)
         {
            wordWidth = wordWidth + noBuffer;
         }
         // The result is never below MinimumWidth. When no minimum is set, 50 is used as the
         // floor. Example: widest word 20 plus buffer 6 with minimum 0 gives 50.
         if (wordWidth < MinimumWidth)
         {
            wordWidth = MinimumWidth;
         }
         else if (MinimumWidth == 0 && wordWidth < 50)
         {
            wordWidth = 50;
         }
         // The Width setter does nothing while autoSize is true, so callers in auto-size mode must
         // clear the flag first, as OnTextChanged does.
         Width = wordWidth;
      }

      /// <summary>
      /// Takes the position of an existing diagram object, duplicating its X and Y dimensions while copying all
      /// connectors from the other object to this object.  This is typically called after an object is added to a
      /// diagram and we want to replace an existing object with the added object.
      /// </summary>
      /// <param name="existingObject">The object to take the position from.</param>
      /// <param name="diagramInformation">Reference to the diagram.</param>
      public void TakeObjectsPlace(DiagramObject existingObject, DiagramInformation diagramInformation)
      {
         X = existingObject.X;
         // Position is taken before connectors are moved, so connector endpoints computed
         // afterwards use the new location.
         Y = existingObject.Y;

         // Connectors on both ends are repointed before the old object is removed from the
         // diagram, so none are left referring to the removed object.
         ConnectorCollection connectors = diagramInformation.Connectors.GetConnectorsForStartObject(existingObject);
         foreach (Connector connector in connectors)
         {
            connector.StartObject = this;
         }
         connectors = diagramInformation.Connectors.GetConnectorsForEndObject(existingObject);
         foreach (Connector connector in connectors)
         {
            connector.EndObject = this;
         }

         // The Contains check means the method works whether or not this object was already added.
         if (!diagramInformation.DiagramObjects.Contains(this))
         {
            diagramInformation.DiagramObjects.Add(this);
         }
         diagramInformation.DiagramObjects.Remove(existingObject);
      }

      /// <summary>
      /// Returns a value indicating whether a given point is inside the client rectangle.
      /// </summary>
      /// <param name="point">The point to test.</param>
      /// <returns>True if the point lies within the client rectangle or False if it is outside the client rectangle.</returns>
      public virtual bool Contains(Point point)
      {
         return clientRectangle.Contains(point);
      }

      /// <summary>
      /// Gets the best connection point based on the location of another diagram object and does not consider any
      /// currently existing connectors.
      /// </summary>
      /// <param name="diagramObject">The diagram object that this object will connect to.</param>
      /// <param name="connector">The exiting connector.</param>
      /// <returns>The point to use when connecting to the end object.</returns>
      public virtual Point GetBestConnectorPoint(DiagramObject diagramObject, Connector connector)
      {
         // This object's left and top edges are compared with the other object's centre to choose
         // a quadrant. A top or bottom point is used when the vertical cone test passes, and a
         // side point otherwise.
         Point returnPoint = new Point(X + Width / 2, Y + Height / 2);
         if (diagramObject != null)
         {
            Point connectToPoint = new Point(diagramObject.X + diagramObject.Width / 2, diagramObject.Y + diagramObject.Height / 2);
            if ((X < connectToPoint.X) && (Y < connectToPoint.Y))
            {
               returnPoint = testBottomConnectorPoint(diagramObject) ? GetBottomConnectorPoint() : GetRightConnectorPoint();
            }
            else if (X >= connectToPoint.X && Y < connectToPoint.Y)
            {
               returnPoint = testBottomConnectorPoint(diagramObject) ? GetBottomConnectorPoint() : GetLeftConnectorPoint();
            }
            else if (X >= connectToPoint.X && Y >= connectToPoint.Y)
            {
               returnPoint = testTopConnectorPoint(diagramObject) ? GetTopConnectorPoint() : GetLeftConnectorPoint();
            }
            else if (X < connectToPoint.X && Y >= connectToPoint.Y)
            {
               returnPoint = testTopConnectorPoint(diagramObject) ? GetTopConnectorPoint() : GetRightConnectorPoint();
            }
         }
         else
         {
            // With no target object, the connector attaches at the middle of the left edge.
            returnPoint = new Point(X, Y + Height / 2);
         }
         return returnPoint;
      }

      /// <summary>
      /// Returns the text clip rectangle.
      /// </summary>
      /// <returns>The text clip rectangle.</returns>
      public RectangleF GetTextClipRectangle()
      {
         return GetTextClipRectangle(new Point(clientRectangle.X, clientRectangle.Y));
      }

      /// <summary>
      /// Creates a region the size of the text that allows the object to be text selectable.
      /// </summary>
      /// <returns>The region for the selectable text area.</returns>
      public virtual Region GetTextSelectionRegion()
      {
         return new Region(GetTextClipRectangle());
      }

      /// <summary>
      /// Returns the text clip rectangle for a given client rectangle location.
      /// </summary>
      /// <param name="location">The client rectangle location.</param>
      /// <returns>The text clip rectangle.</returns>
      public virtual RectangleF GetTextClipRectangle(Point location)
      {
         // Insets the text 2 pixels plus the border width on every side. Example: location
         // (10,10), size 100x40, border 1 gives (13,13) with size 94x34. A small object can yield
         // a negative width or height.
         return new RectangleF((float) (location.X + 2 + BorderWidth), (float) (location.Y + 2 + BorderWidth), (float) (clientRectangle.Width - 4 - (BorderWidth * 2.0f)),
                               (float) (clientRectangle.Height - 4 - (BorderWidth * 2.0f)));
      }

      /// <summary>
      /// Gets the selection region's top left rectangle region for resizing.
      /// </summary>
      /// <returns>The selection regions top left rectangle region.</returns>
      public Rectangle GetTopLeftResizeRectangle()
      {
         return GetTopLeftResizeRectangle(new Point(clientRectangle.X, clientRectangle.Y));
      }

      /// <summary>
      /// Gets the selection region's top left rectangle region for resizing.
      /// </summary>
      /// <param name="location">The client rectangle location.</param>
      /// <returns>The selection regions top left rectangle region.</returns>
      public Rectangle GetTopLeftResizeRectangle(Point location)
      {
         Rectangle topLeftResizeRectangle;
         if ((GetSupportedResizePositions() & ResizeRectanglePosition.TopLeft) == ResizeRectanglePosition.TopLeft)
         {
            Rectangle selectionRectangle = GetSelectionRectangle(location);
            topLeftResizeRectangle = new Rectangle(selectionRectangle.X, selectionRectangle.Y, SELECTION_RECTANGLE_WIDTH, SELECTION_RECTANGLE_HEIGHT);
         }
         else
         {
            topLeftResizeRectangle = Rectangle.Empty;
         }
         return topLeftResizeRectangle;
      }

      /// <summary>
      /// Gets the selection region's top center rectangle region for resizing.
      /// </summary>
      /// <returns>The selection regions top center rectangle region.</returns>
      public Rectangle GetTopCenterResizeRectangle()
      {
         return GetTopCenterResizeRectangle(new Point(clientRectangle.X, clientRectangle.Y));
      }

      /// <summary>
      /// Gets the selection region's top center rectangle region for resizing.
      /// </summary>
      /// <param name="location">The client rectangle location.</param>
      /// <returns>The selection regions top center rectangle region.</returns>
      public Rectangle GetTopCenterResizeRectangle(Point location)
      {
         Rectangle topCenterResizeRectangle;
         if ((GetSupportedResizePositions() & ResizeRectanglePosition.Top) == ResizeRectanglePosition.Top)
         {
            Rectangle selectionRectangle = GetSelectionRectangle(location);
            topCenterResizeRectangle = new Rectangle(
               selectionRectangle.X + selectionRectangle.Width / 2 - SELECTION_RECTANGLE_WIDTH / 2,
               selectionRectangle.Y,
               SELECTION_RECTANGLE_WIDTH,
               SELECTION_RECTANGLE_HEIGHT);
         }
         else
         {
            topCenterResizeRectangle = Rectangle.Empty;
         }
         return topCenterResizeRectangle;
      }

      /// <summary>
      /// Gets the selection region's top right rectangle region for resizing.
      /// </summary>
      /// <returns>The selection regions top right rectangle region.</returns>
      public Rectangle GetTopRightResizeRectangle()
      {
         return GetTopRightResizeRectangle(new Point(clientRectangle.X, clientRectangle.Y));
      }

      /// <summary>
      /// Gets the selection region's top right rectangle region for resizing.
      /// </summary>
      /// <param name="location">The client rectangle location.</param>
      /// <returns>The selection regions top right rectangle region.</returns>
      public Rectangle GetTopRightResizeRectangle(Point location)
      {
         Rectangle topRightResizeRectangle;
         if ((GetSupportedResizePositions() & ResizeRectanglePosition.TopRight) == ResizeRectanglePosition.TopRight)
         {
            Rectangle selectionRectangle = GetSelectionRectangle(location);
            topRightResizeRectangle = new Rectangle(
               selectionRectangle.X + selectionRectangle.Width + 1 - SELECTION_RECTANGLE_WIDTH,
               selectionRectangle.Y,
               SELECTION_RECTANGLE_WIDTH,
               SELECTION_RECTANGLE_HEIGHT);
         }
         else
         {
            topRightResizeRectangle = Rectangle.Empty;
         }
         return topRightResizeRectangle;
      }

      /// <summary>
      /// Gets the selection region's right center rectangle region for resizing.
      /// </summary>
      /// <returns>The selection regions right center rectangle region.</returns>
      public Rectangle GetCenterRightResizeRectangle()
      {
         return GetCenterRightResizeRectangle(new Point(clientRectangle.X, clientRectangle.Y));
      }

      /// <summary>
      /// Gets the selection region's right center rectangle region for resizing.
      /// </summary>
      /// <param name="location">The client rectangle location.</param>
      /// <returns>The selection regions right center rectangle region.</returns>
      public Rectangle GetCenterRightResizeRectangle(Point location)
      {
         Rectangle centerRightResizeRectangle;
         if ((GetSupportedResizePositions() & ResizeRectanglePosition.Right) == ResizeRectanglePosition.Right)
         {
            Rectangle selectionRectangle = GetSelectionRectangle(location);
            centerRightResizeRectangle = new Rectangle(
               selectionRectangle.X + selectionRectangle.Width + 1 - SELECTION_RECTANGLE_WIDTH,
               selectionRectangle.Y + selectionRectangle.Height / 2 - SELECTION_RECTANGLE_HEIGHT / 2,
               SELECTION_RECTANGLE_WIDTH,
               SELECTION_RECTANGLE_HEIGHT);
         }
         else
         {
            centerRightResizeRectangle = Rectangle.Empty;
         }
         return centerRightResizeRectangle;
      }

      /// <summary>
      /// Gets the selection region's left center rectangle region for resizing.
      /// </summary>
      /// <returns>The selection regions left center rectangle region.</returns>
      public Rectangle GetCenterLeftResizeRectangle()
      {
         return GetCenterLeftResizeRectangle(new Point(clientRectangle.X, clientRectangle.Y));
      }

      /// <summary>
      /// Gets the selection region's left center rectangle region for resizing.
      /// </summary>
      /// <param name="location">The client rectangle location.</param>
      /// <returns>The selection regions left center rectangle region.</returns>
      public Rectangle GetCenterLeftResizeRectangle(Point location)
      {
         Rectangle centerLeftResizeRectangle;
         if ((GetSupportedResizePositions() & ResizeRectanglePosition.Left) == ResizeRectanglePosition.Left)
         {
            Rectangle selectionRectangle = GetSelectionRectangle(location);
            centerLeftResizeRectangle = new Rectangle(
               selectionRectangle.X,
               selectionRectangle.Y + (selectionRectangle.Height / 2) - (SELECTION_RECTANGLE_HEIGHT / 2),
               SELECTION_RECTANGLE_WIDTH,
               SELECTION_RECTANGLE_HEIGHT);
         }
         else
         {
            centerLeftResizeRectangle = Rectangle.Empty;
         }
         return centerLeftResizeRectangle;
      }

      /// <summary>
      /// Gets the selection region's bottom left rectangle region for resizing.
      /// </summary>
      /// <returns>The selection regions bottom left rectangle region.</returns>
      public Rectangle GetBottomLeftResizeRectangle()
      {
         return GetBottomLeftResizeRectangle(new Point(clientRectangle.X, clientRectangle.Y));
      }

      /// <summary>
      /// Gets the selection region's bottom left rectangle region for resizing.
      /// </summary>
      /// <param name="location">The client rectangle location.</param>
      /// <returns>The selection regions bottom left rectangle region.</returns>
      public Rectangle GetBottomLeftResizeRectangle(Point location)
      {
         Rectangle bottomLeftResizeRectangle;
         if ((GetSupportedResizePositions() & ResizeRectanglePosition.BottomLeft) == ResizeRectanglePosition.BottomLeft)
         {
            Rectangle selectionRectangle = GetSelectionRectangle(location);
            bottomLeftResizeRectangle = new Rectangle(
               selectionRectangle.X,
               selectionRectangle.Y + selectionRectangle.Height + 1 - SELECTION_RECTANGLE_HEIGHT,
               SELECTION_RECTANGLE_WIDTH,
               SELECTION_RECTANGLE_HEIGHT);
         }
         else
         {
            bottomLeftResizeRectangle = Rectangle.Empty;
         }
         return bottomLeftResizeRectangle;
      }

      /// <summary>
      /// Gets the selection region's bottom center rectangle region for resizing.
      /// </summary>
      /// <returns>The selection regions bottom center rectangle region.</returns>
      public Rectangle GetBottomCenterResizeRectangle()
      {
         return GetBottomCenterResizeRectangle(new Point(clientRectangle.X, clientRectangle.Y));
      }

      /// <summary>
      /// Gets the selection region's bottom center rectangle region for resizing.
      /// </summary>
      /// <param name="location">The client rectangle location.</param>
      /// <returns>The selection regions bottom center rectangle region.</returns>
      public Rectangle GetBottomCenterResizeRectangle(Point location)
      {
         Rectangle bottomCenterResizeRectangle;
         if ((GetSupportedResizePositions() & ResizeRectanglePosition.Bottom) == ResizeRectanglePosition.Bottom)
         {
            Rectangle selectionRectangle = GetSelectionRectangle(location);
            bottomCenterResizeRectangle = new Rectangle(
               selectionRectangle.X + selectionRectangle.Width / 2 - SELECTION_RECTANGLE_WIDTH / 2,
               selectionRectangle.Y + selectionRectangle.Height + 1 - SELECTION_RECTANGLE_HEIGHT,
               SELECTION_RECTANGLE_WIDTH,
               SELECTION_RECTANGLE_HEIGHT);
         }
         else
         {
            bottomCenterResizeRectangle = Rectangle.Empty;
         }
         return bottomCenterResizeRectangle;
      }

      /// <summary>
      /// Gets the selection region's bottom right rectangle region for resizing.
      /// </summary>
      /// <returns>The selection regions bottom right rectangle region.</returns>
      public Rectangle GetBottomRightResizeRectangle()
      {
         return GetBottomRightResizeRectangle(new Point(clientRectangle.X, clientRectangle.Y));
      }

      /// <summary>
      /// Gets the selection region's bottom right rectangle region for resizing.
      /// </summary>
      /// <param name="location">The client rectangle location.</param>
      /// <returns>The selection regions bottom right rectangle region.</returns>
      public Rectangle GetBottomRightResizeRectangle(Point location)
      {
         Rectangle bottomRightResizeRectangle;
         if ((GetSupportedResizePositions() & ResizeRectanglePosition.BottomRight) == ResizeRectanglePosition.BottomRight)
         {
            Rectangle selectionRectangle = GetSelectionRectangle(location);
            bottomRightResizeRectangle = new Rectangle(
               selectionRectangle.X + selectionRectangle.Width + 1 - SELECTION_RECTANGLE_WIDTH,
               selectionRectangle.Y + selectionRectangle.Height + 1 - SELECTION_RECTANGLE_HEIGHT,
               SELECTION_RECTANGLE_WIDTH,
               SELECTION_RECTANGLE_HEIGHT);
         }
         else
         {
            bottomRightResizeRectangle = Rectangle.Empty;
         }
         return bottomRightResizeRectangle;
      }

      /// <summary>
      /// Gets the selection region rectangle for the diagram object.
      /// </summary>
      /// <returns>The selection regions rectangle.</returns>
      public Rectangle GetSelectionRectangle()
      {
         return GetSelectionRectangle(new Point(clientRectangle.X, clientRectangle.Y));
      }

      /// <summary>
      /// Gets the selection region rectangle for the diagram object.
      /// </summary>
      /// <param name="location">The client rectangle location.</param>
      /// <returns>The selection regions rectangle.</returns>
      public Rectangle GetSelectionRectangle(Point location)
      {
         Rectangle selectionRectangle = new Rectangle(location.X, location.Y, clientRectangle.Width, clientRectangle.Height);
         // Inflate grows each side by 2, so the selection box is 4 pixels wider and taller than
         // the client rectangle and sits outside the border.
         selectionRectangle.Inflate(new Size(2, 2));
         return selectionRectangle;
      }

      /// <summary>
      /// Updates the location of the diagram object to a new value.
      /// </summary>
      /// <param name="point">The new position for the diagram object.</param>
      public void Move(Point point)
      {
         // X and Y are set inside one BeginUpdate/EndUpdate pair. EndUpdate is in a finally block,
         // so an exception cannot leave the update open.
         BeginUpdate();
         try
         {
            X = point.X;
            Y = point.Y;
         }
         finally
         {
            EndUpdate();
         }
      }

      /// <summary>
      /// Allows the object to be displayed infront of all other objects.
      /// </summary>
      public void BringToFront()
      {
         int maxZOrder = zIndex;
         bool needIndexIncremented = false;

         DiagramObjectCollection objectList = getOwnerList();
         // Looks for any other object at or above this ZIndex. Example: own 3 with others 3 and 5
         // gives 6. If this object is already strictly highest, ZIndex stays unchanged.
         for (int i = 0; i < getOwnerList().Count; i++)
         {
            if (!ReferenceEquals(objectList[i], this) && objectList[i].ZIndex >= maxZOrder)
            {
               needIndexIncremented = true;
               if (objectList[i].ZIndex > maxZOrder)
               {
                  maxZOrder = objectList[i].ZIndex;
               }
            }
         }
         if (needIndexIncremented)
         {
            ZIndex = maxZOrder + 1;
         }
      }

      /// <summary>
      /// Allows the object to be displayed behind any visible object.
      /// </summary>
      public void SendToBack()
      {
         int minZOrder = zIndex;
         bool needIndexIncremented = false;

         DiagramObjectCollection objectList = getOwnerList();
         for (int i = 0; i < getOwnerList().Count; i++)
         {
            // Mirror of BringToFront. Example: own 2 with others 2 and 0 gives -1, so ZIndex can
            // become negative.
            if (!ReferenceEquals(objectList[i], this) && objectList[i].ZIndex <= minZOrder)
            {
               needIndexIncremented = true;
               if (objectList[i].ZIndex < minZOrder)
               {
                  minZOrder = objectList[i].ZIndex;
               }
            }
         }
         if (needIndexIncremented)
         {
            ZIndex = minZOrder - 1;
         }
      }

      /// <summary>
      /// Applies a diagram object's drawing properties to this diagram object including
      /// background color, border color, border style, border width, font, font color, shadow color, and shadow offset.
      /// </summary>
      /// <param name="diagramObject">Diagram object from which to apply drawing properties to this object.</param>
      public void ApplyFromObject(DiagramObject diagramObject)
      {
         // Assignments are batched in one update. Placeholder alpha on the source's colours is
         // copied as described at BackColor.
         BeginUpdate();
         try
         {
            BackColor = diagramObject.BackColor;
            BorderColor = diagramObject.BorderColor;
            BorderStyle = diagramObject.BorderStyle;
            BorderWidth = diagramObject.BorderWidth;
            Font = diagramObject.Font;
            FontColor = diagramObject.FontColor;
            ShadowColor = diagramObject.ShadowColor;
            ShadowOffset = diagramObject.ShadowOffset;
         }
         finally
         {
            EndUpdate();
         }
      }

      /// <summary>
      /// Handles the selected when the object is clicked.
      /// </summary>
      /// <param name="point">The point the object was clicked at.</param>
      /// <returns>A value whether the object was able to handle the click.</returns>
      public virtual bool HandleClick(Point point)
      {
         return false;
      }

      /// <summary>
      /// Handles the selected when the object is double clicked.
      /// </summary>
      /// <param name="point">The point the object was double clicked at.</param>
      /// <returns>A value whether the object was able to handle the double click.</returns>
      public virtual bool HandleDoubleClick(Point point)
      {
         return false;
      }

      /// <summary>
      /// Handles the start drag event for the diagram object.
      /// </summary>
      /// <param name="point">The point that the drag started at.</param>
      /// <returns>The custom drag information associated with this particular drag event.</returns>
      public virtual CustomDragInformation HandleStartDrag(Point point)
      {
         return null;
      }

      /// <summary>
      /// Handles the key down event for the diagram object.
      /// </summary>
      /// <param name="keyCode">The key code for the event.</param>
      /// <param name="modifier">The key code modifier for the event.</param>
      /// <returns>A value reporting whether the object handled the key down event.</returns>
      public virtual bool HandleKeyDown(Keys keyCode, Keys modifier)
      {
         return false;
      }

      /// <summary>
      /// Handles the drag over event for the diagram object.
      /// </summary>
      /// <param name="drgevent">The drag event arguments.</param>
      /// <param name="point">The point on the diagram at which the drag over event occurred at.</param>
      /// <returns>A value reporting whether the event was able to handled by this object.</returns>
      public virtual bool HandleDragOver(DragEventArgs drgevent, Point point)
      {
         return false;
      }

      /// <summary>
      /// Handles the drag leave event for the diagram object.
      /// </summary>
      /// <param name="drgevent">The drag event arguments.</param>
      /// <param name="point">The point on the diagram at which the drag leave event occurred at.</param>
      /// <returns>A value reporting whether the event was able to handled by this object.</returns>
      public virtual bool HandleDragLeave(DragEventArgs drgevent, Point point)
      {
         return false;
      }

      /// <summary>
      /// Handles the drag drop event for the diagram object.
      /// </summary>
      /// <param name="drgevent">The drag event arguments.</param>
      /// <param name="point">The point on the diagram at which the drag drop event occurred at.</param>
      /// <returns>A value reporting whether the event was able to handled by this object.</returns>
      public virtual bool HandleDragDrop(DragEventArgs drgevent, Point point)
      {
         return false;
      }

      /// <summary>
      /// Calculates whether a point hit on or inside a selection box related to the object and returns a value indicating the type of click.
      /// </summary>
      /// <param name="point">The point to calculate with.</param>
      /// <returns>Type of selection box </returns>
      public SelectedObjectClickType GetSelectedObjectClickType(Point point)
      {
         SelectedObjectClickType returnSelectionClickType = SelectedObjectClickType.None;

         // Corner handles are tested before edge handles. On objects small enough for handles to
         // overlap, a corner wins and the result is a diagonal resize.
         if (GetTopLeftResizeRectangle().Contains(point))
         {
            returnSelectionClickType = SelectedObjectClickType.ResizeTopLeft;
         }
         else if (GetBottomRightResizeRectangle().Contains(point))
         {
            returnSelectionClickType = SelectedObjectClickType.ResizeBottomRight;
         }
         else if (GetTopRightResizeRectangle().Contains(point))
         {
            returnSelectionClickType = SelectedObjectClickType.ResizeTopRight;
         }
         else if (GetBottomLeftResizeRectangle().Contains(point))
         {
            returnSelectionClickType = SelectedObjectClickType.ResizeBottomLeft;
         }
         else if (GetTopCenterResizeRectangle().Contains(point))
         {
            returnSelectionClickType = SelectedObjectClickType.ResizeTop;
         }
         else if (GetBottomCenterResizeRectangle().Contains(point))
         {
            returnSelectionClickType = SelectedObjectClickType.ResizeBottom;
         }
         else if (GetCenterRightResizeRectangle().Contains(point))
         {
            returnSelectionClickType = SelectedObjectClickType.ResizeRight;
         }
         else if (GetCenterLeftResizeRectangle().Contains(point))
         {
            returnSelectionClickType = SelectedObjectClickType.ResizeLeft;
         }
         else if (IsMovablePointInObject(GetDiagramPoint(point)))
         {
            returnSelectionClickType = SelectedObjectClickType.Move;
         }
         return returnSelectionClickType;
      }

      /// <summary>
      /// Gets the appropriate mouse cursor for a given mouse position over the top of the diagram object.
      /// </summary>
      /// <param name="point">The point in the diagram object to test.</param>
      /// <returns>The appropriate mouse cursor.</returns>
      public Cursor GetSelectedObjectCursor(Point point)
      {
         Cursor returnCursor;
         // The cursor tests follow the same precedence as GetSelectedObjectClickType, so the
         // cursor shown matches the action a click will start.
         if (GetTopLeftResizeRectangle().Contains(point) || GetBottomRightResizeRectangle().Contains(point))
         {
            returnCursor = Cursors.SizeNWSE;
         }
         else if (GetTopRightResizeRectangle().Contains(point) || GetBottomLeftResizeRectangle().Contains(point))
         {
            returnCursor = Cursors.SizeNESW;
         }
         else if (GetTopCenterResizeRectangle().Contains(point) || GetBottomCenterResizeRectangle().Contains(point))
         {
            returnCursor = Cursors.SizeNS;
         }
         else if (GetCenterRightResizeRectangle().Contains(point) || GetCenterLeftResizeRectangle().Contains(point))
         {
            returnCursor = Cursors.SizeWE;
         }
         else if (IsMovablePointInObject(GetDiagramPoint(point)))
         {
            returnCursor = Cursors.SizeAll;
         }
         else
         {
            returnCursor = Cursors.Default;
         }
         return returnCursor;
      }

      /// <summary>
      /// Converts a diagram point into coordinates relative to this object's top-left corner.
      /// Example: object at (40,60) and point (45,70) give (5,10).
      /// </summary>
      public Point GetDiagramPoint(Point point)
      {
         return new Point((point.X - clientRectangle.X), (point.Y - clientRectangle.Y));
      }

      #endregion

      #region Events

      /// <summary>
      /// Event fired when Selected property changes.
      /// </summary>
      public event EventHandler<DiagramObjectEventArgs> SelectedChanged
      {
         add { selectedChanged += value; }
         remove { selectedChanged -= value; }
      }

      #endregion

      #region Override Methods

      /// <summary>
      /// Draws the drawn object on a given graphics object.
      /// </summary>
      /// <param name="graphics">The graphics object to draw on.</param>
      public override void Draw(Graphics graphics)
      {
         Draw(graphics, new Point(clientRectangle.X, clientRectangle.Y));
      }

      /// <summary>
      /// Draws the drawn object on a given graphics object as a given location.
      /// </summary>
      /// <param name="graphics">The graphics object to draw on.</param>
      /// <param name="location">The client rectangle location to draw with.</param>
      public override void Draw(Graphics graphics, Point location)
      {
         base.Draw(graphics, location);

         // The selection box is drawn after the base drawing, so it appears on top of the shape.
         if (selected)
         {
            DrawSelectedBox(graphics, location);
         }
      }

      #endregion

      #region IComparable Interface

      public int CompareTo(object obj)
      {
         // Non-DiagramObject values fall through to the return of 1 rather than throwing.
         DiagramObject diagramObject = obj as DiagramObject;
         if (diagramObject != null)
         {
            // Comparison is reversed, so sorting the owner list puts higher ZIndex values first. A
            // non-DiagramObject always compares as greater than this object.
            return diagramObject.ZIndex.CompareTo(zIndex);
         }
         return 1;
      }
      
      public virtual object Clone()
      {
         // Deep copy by round-tripping through the IFormatter registered with the service locator.
         // Every object reachable through serialized fields, including Tag and PlaceHolderObject,
         // is copied as well.
         var stream = new MemoryStream();
         object newObject;
         try
         {
            IFormatter formatter = ServiceLocator.Current.GetInstance<IFormatter>();
            formatter.Serialize(stream, this);
            stream.Seek(0, SeekOrigin.Begin);
            newObject = formatter.Deserialize(stream);
         }
         finally
         {
            // The stream is closed in the finally block, so a serialization failure does not leave
            // it open.
            stream.Close();
         }
         var newDrawnObject = newObject as DrawnObjectBase;
         if (newDrawnObject != null)
         {
            // The copy is detached from any diagram, so adding it later does not leave it
            // referencing the source's diagram. NonSerialized state such as Selected and
            // SelectedChanged handlers is not carried into the copy.
            newDrawnObject.DiagramInformation = null;
         }
         return newObject;
      }

      #endregion

      #region Protected Properties

      /// <summary>
      /// Returns flag whether the y-position of the object should be adjusted when changing text.
      /// </summary>
      protected virtual bool AdjustYOnTextChange
      {
         get { return true; }
      }

      #endregion

      #region Protected Methods

      /// <summary>
      /// Returns a value whether a given point is movable.
      /// </summary>
      /// <param name="point">The point to test.</param>
      /// <returns>The movable flag for the point.</returns>
      protected virtual bool IsMovablePointInObject(Point point)
      {
         return true;
      }

      /// <summary>
      /// Gets the supported resize positions for the diagram object.
      /// </summary>
      /// <returns>The supported resize positions for the diagram object.</returns>
      protected virtual ResizeRectanglePosition GetSupportedResizePositions()
      {
         // All handles are enabled by default. Overrides return a subset, and disabled handles
         // give Rectangle.Empty, which contains no point and draws nothing.
         return ResizeRectanglePosition.All;
      }

      /// <summary>
      /// Gets the point for a connection point off the right side of the object.
      /// </summary>
      /// <returns>The point for a connection off the right side of the object.</returns>
      protected virtual Point GetRightConnectorPoint()
      {
         // Right equals X + Width, one pixel past the last column inside the rectangle. Bottom has
         // the same meaning.
         return new Point(clientRectangle.Right, Y + (Height / 2));
      }

      /// <summary>
      /// Gets the point for a connection point off the left side of the object.
      /// </summary>
      /// <returns>The point for a connection off the left side of the object.</returns>
      protected virtual Point GetLeftConnectorPoint()
      {
         return new Point(clientRectangle.Left, Y + (Height / 2));
      }

      /// <summary>
      /// Gets the point for a connection point off the top side of the object.
      /// </summary>
      /// <returns>The point for a connection off the top side of the object.</returns>
      protected virtual Point GetTopConnectorPoint()
      {
         return new Point(X + (Width / 2), Y);
      }

      /// <summary>
      /// Gets the point for a connection point off the bottom side of the object.
      /// </summary>
      /// <returns>The point for a connection off the bottom side of the object.</returns>
      protected virtual Point GetBottomConnectorPoint()
      {
         return new Point(X + (Width / 2), clientRectangle.Bottom);
      }

      protected virtual StringAlignment GetHorizontalTextAlignment()
      {
         return StringAlignment.Center;
      }

      protected virtual StringAlignment GetVerticalTextAlignment()
      {
         return StringAlignment.Center;
      }

      protected override void OnTextChanged()
      {
         if (autoSize)
         {
            // The Width, Height and Size setters ignore writes while autoSize is true. The flag is
            // cleared so DetermineOptimalDimensions can resize, and the finally block restores it
            // even if resizing throws.
            autoSize = false;
            try
            {
               Point midPoint = GetMidpoint();
               DetermineOptimalDimensions(); 
               
               Point newMidPoint = GetMidpoint();
               if (midPoint != newMidPoint)
               {
                  // Shifts the origin back by the midpoint change so the object grows around its
                  // old centre. Example: X 50, width 100 to 140 moves the midpoint from 100 to
                  // 120, a delta of 20, so X becomes 30 and the centre stays at 100.
                  Point deltaPoint = new Point(newMidPoint.X - midPoint.X, newMidPoint.Y - midPoint.Y);
                  int newX = clientRectangle.X - deltaPoint.X;
                  // Subclasses that return false keep the top edge fixed and grow only downward.
                  int newY = AdjustYOnTextChange ? clientRectangle.Y - deltaPoint.Y : clientRectangle.Y;
                  // Location clamps negative values to 0, so an object near the origin cannot stay
                  // centred and grows to the right or down instead.
                  Location = new Point(newX, newY);
               }
            }
            finally
            {
               autoSize = true;
            }
         }
      }

      protected override void DrawText(Graphics graphics, Point location)
      {
         using (StringFormat strFormat = new StringFormat())
         {
            strFormat.Alignment = GetHorizontalTextAlignment();
            strFormat.LineAlignment = GetVerticalTextAlignment();
            // Text that does not fit is cut with an ellipsis, and LineLimit shows only lines that
            // fit completely.
            strFormat.Trimming = StringTrimming.EllipsisCharacter;
            strFormat.FormatFlags = StringFormatFlags.LineLimit;

            using (Brush brush = new SolidBrush(GetDrawingFontColor()))
            {
               // Text is laid out inside the inset clip rectangle for the given location, so it
               // never overlaps the border.
               graphics.DrawString(Text, Font, brush, GetTextClipRectangle(location), strFormat);
            }
         }
      }

      protected virtual void DrawSelectedBox(Graphics graphics, Point location)
      {
         Rectangle selectionBoxRectangle = GetSelectionRectangle(location);
         using (Pen pen = new Pen(SELECTION_BOX_COLOR, 1.0f))
         {
            pen.DashStyle = DashStyle.Dash;
            graphics.DrawRectangle(pen, selectionBoxRectangle);
            using (Brush brush = new SolidBrush(SELECTION_BOX_COLOR))
            {
               graphics.FillRectangle(brush, GetTopLeftResizeRectangle());
               graphics.FillRectangle(brush, GetTopCenterResizeRectangle());
               graphics.FillRectangle(brush, GetTopRightResizeRectangle());
               graphics.FillRectangle(brush, GetCenterRightResizeRectangle());
               graphics.FillRectangle(brush, GetCenterLeftResizeRectangle());
               graphics.FillRectangle(brush, GetBottomLeftResizeRectangle());
               graphics.FillRectangle(brush, GetBottomCenterResizeRectangle());
               graphics.FillRectangle(brush, GetBottomRightResizeRectangle());
            }
         }
      }

      /// <summary>
      /// Gets the drawing background color for the diagram object.
      /// </summary>
      /// <returns>The drawing background color.</returns>
      protected virtual Color GetDrawingBackColor()
      {
         Color backgroundColor = base.BackColor;
         if (isPlaceHolder)
         {
            // FromArgb replaces the colour's own alpha with PLACE_HOLDER_ALPHA rather than scaling
            // it.
            backgroundColor = Color.FromArgb(PLACE_HOLDER_ALPHA, backgroundColor);
         }
         return backgroundColor;
      }

      /// <summary>
      /// Gets the drawing border color for the diagram object.
      /// </summary>
      /// <returns>The drawing border color.</returns>
      protected virtual Color GetDrawingBorderColor()
      {
         // Placeholders draw their border, text and shadow with the same fixed alpha, so the whole
         // shape appears see-through.
         return isPlaceHolder ? Color.FromArgb(PLACE_HOLDER_ALPHA, BorderColor) : BorderColor;
      }

      /// <summary>
      /// Gets the drawing font color for the diagram object.
      /// </summary>
      /// <returns>The drawing font color.</returns>
      protected virtual Color GetDrawingFontColor()
      {
         return isPlaceHolder ? Color.FromArgb(PLACE_HOLDER_ALPHA, FontColor) : FontColor;
      }

      /// <summary>
      /// Gets the drawing shadow color for the diagram object.
      /// </summary>
      /// <returns>The drawing shadow color.</returns>
      protected virtual Color GetDrawingShadowColor()
      {
         return isPlaceHolder ? Color.FromArgb(PLACE_HOLDER_ALPHA, shadowColor) : shadowColor;
      }

      /// <summary>
      /// Gets the initial minimum size for a diagram object.
      /// </summary>
      /// <returns>The initial minimum size.</returns>
      protected virtual Size GetInitialMinimumSize()
      {
         // Default minimum of 30x30, applied by the constructor. Derived types override this to
         // change the starting minimum.
         return new Size(30, 30);
      }

      /// <summary>
      /// Gets the midpoint of the diagram object.
      /// </summary>
      /// <returns>The midpoint of the diagram object.</returns>
      protected Point GetMidpoint()
      {
         // Integer division rounds toward zero. Example: X 10 and width 25 give a midpoint X of
         // 22.
         return new Point(X + Width / 2, Y + Height / 2);
      }

      /// <summary>
      /// Handles the change to the selected property.
      /// </summary>
      protected virtual void OnSelectedChanged()
      {
      }

      #endregion

      #region Private Methods

      private void clearSelectionBox()
      {
         if (Owner != null)
         {
            Rectangle box = new Rectangle(clientRectangle.X, clientRectangle.Y, clientRectangle.Width, clientRectangle.Height);
            // Invalidates 3 pixels around the client rectangle, enough to cover the dashed box
            // drawn 2 pixels outside plus its 1 pixel pen.
            box.Inflate(new Size(3, 3));

            // Repainting happens only when the owner list reports a window handle that resolves to
            // a live control. Otherwise nothing is invalidated.
            IntPtr hWnd = getOwnerList().GetControlHandle();
            if (hWnd != IntPtr.Zero)
            {
               Control c = UIUtils.GetControlFromWindowsHandle(hWnd);
               if (c != null)
               {
                  c.Invalidate(box);
               }
            }
         }
      }

      private DiagramObjectCollection getOwnerList()
      {
         return (DiagramObjectCollection) Owner;
      }

      private bool testTopConnectorPoint(DiagramObject diagramObject)
      {
         // hidden is the vertical gap between the other object's bottom edge and this object's top
         // edge. It is negative when they overlap vertically.
         int hidden = Y - diagramObject.ClientRectangle.Bottom;
         int endX1 = diagramObject.ClientRectangle.Right + hidden;
         int endX2 = diagramObject.X - hidden;
         // The top point is chosen only when this object is fully below the other and its left
         // edge lies within the other's span widened by the gap on each side. That makes a 45
         // degree cone. Example: gap 20 and other spanning X 100 to 200 accept X from 80 to 220.
         return hidden >= 0 && X >= endX2 && !(X > endX1);
      }

      private bool testBottomConnectorPoint(DiagramObject diagramObject)
      {
         // Mirror of testTopConnectorPoint: the gap runs from this object's bottom edge to the
         // other's top edge.
         int hidden = diagramObject.ClientRectangle.Y - clientRectangle.Bottom;
         int endX1 = diagramObject.ClientRectangle.Right + hidden;
         int endX2 = diagramObject.X - hidden;
         return hidden >= 0 && X >= endX2 && !(X > endX1);
      }

      #endregion
   }

   #endregion
}
