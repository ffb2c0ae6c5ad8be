using System;
using System.Drawing;
using Galrilin.Phoenix.Core.Diagramming.Common;
using Galrilin.Phoenix.Core.Objects;
using Galrilin.Phoenix.Core.Objects.Executable;
using Galrilin.Phoenix.Core.Objects.Executable.Mapping;
using Galrilin.Phoenix.Core.Types;

namespace Galrilin.Phoenix.Core.Diagramming
{
	/// <summary>
	/// Builds a diagram info object given a specified object.
	/// </summary>
	/// <remarks>
	/// The diagram that is build is based on IObject's or IExecutable's and their 
	/// Source and Dependent children.
	///
	/// This diagram builder is expected to be built off of the PHX core's concept of 
	/// Objects and their hierarchical relationships (source objects, dependent objects). 
	/// Additionally, for executables, there are not only source objects and dependent 
	/// objects but also interconnections between the executables and datasource maps.
	/// </remarks>
	public class DiagramBuilder
	{

		#region Constructors

		/// <summary>
		/// Constructor.
		/// </summary>
		public DiagramBuilder()
		{}
		
		#endregion
		
		#region Public Methods
		
		/// <summary>
		/// Builds the diagram for the given object.
		/// </summary>
		/// <param name="obj">
		/// The object we want to build the diagram for.
		/// </param>
		/// <returns>
		/// Diagram information object (that holds all the diagram objects
		/// and connectors that link them).
		/// </returns>
		/// <remarks>
		/// Since we have both core objects and executables coming through the
		/// API they both are handled differently.  This method just determines
		/// what object is being passed through and calls the applicable method
		/// to buildup the diagram.
		/// </remarks>
		public DiagramInformation BuildDiagramInformationForObject(IObject obj)
		{
			// A fresh diagram is built on every call; nothing is shared with earlier diagrams.
			DiagramInformation info = new DiagramInformation();
			
			// Executables take a separate path that currently adds only the executable's own box,
			// with no connectors.
			if (obj is IExecutable)
			{
                buildDiagramForExecutable(info, obj as IExecutable);
			}
			else
			{
				buildDiagramForObject(info, obj);
			}
			
			// Once we've buildup all the diagram objects, connectors, etc,
			// then we do an auto arrange so that they are all nicely
			// positioned.
			info.AutoArrangeObjects();
			
			return info;
		}


		/// <summary>
		/// Builds a new executable connector that doesn't have its
		/// start and end objects.  That means the caller will
		/// need to populate the start object and the end object or
		/// worse case at least the start.
		/// </summary>
		/// <returns>
		/// A connector that doesn't have it's StartObject or
		/// EndObject populated.
		/// </returns>
		/// <remarks>
		/// This method exists only so that all the connectors we create
		/// will have a similar look and feel and that we standardize
		/// on the fonts so that they match.
		/// </remarks>
		public static Connector CreateNewExecutableConnector()
		{
			Connector conn = new Connector();
			// 7 point text keeps executable connectors consistent; the object diagram below uses 8
			// point.
			conn.Font = new Font(conn.Font.FontFamily, 7f);
			return conn;
		}
		
		/// <summary>
		/// Gets the default connector text to use on an executable to
		/// executable connector.
		/// </summary>
		/// <returns>
		/// Returns the resource string that should be used as the result
		/// connector text.  Since we don't know what kind of parameter
		/// this would be tied to see the other methods in this class.
		/// </returns>
		public static ResourceString GetResultConnectorText()
		{
            return ResourceStringHelper.GetDiagrammingResourceString("result.connector.text");
		}


		/// <summary>
		/// Sets the connector text for a parameter to an executable connection.
		/// </summary>
		/// <param name="connector">
		/// The connector that has a start object that is tied to a parameter
		/// on an executable.
		/// </param>
		public static void SetParameterConnectorText(Connector connector)
		{
            // Only connectors whose start box Tag holds an IDatasourceParameterId get text; any
            // other Tag leaves the text unchanged.
            IDatasourceParameterId paramId = connector.StartObject.Tag as IDatasourceParameterId;
			
			if ( paramId != null )
			{
				IDatasourceParameter dsp = paramId.GetDatasourceParameter();
				SetParameterConnectorText(connector, dsp);
			}
		}
		
		/// <summary>
		/// Sets the connector's text based on the type of parameter (datasource
		/// or non datasource).
		/// </summary>
		/// <param name="connector">
		/// The connector whose text we want to set.
		/// </param>
		/// <param name="parameter">
		/// The parameter we want to source the information for.
		/// </param>
		public static void SetParameterConnectorText(Connector connector, IDatasourceParameter parameter)
		{
			// A parameter counts as a source only when it has a mapping and that mapping reports
			// IsMappedToDatasource.
			if (parameter.DatasourceMapping != null && parameter.DatasourceMapping.IsMappedToDatasource)
			{
				connector.Text = (string)ResourceStringHelper.GetDiagrammingResourceString("source.connector.text");
			}
			else
			{
				connector.Text = (string)ResourceStringHelper.GetDiagrammingResourceString("parameter.connector.text");
			}
		}
		
		#endregion
		
		#region Private Methods
		
		/// <summary>
		/// Builds the diagram for the given object.
		/// </summary>
		/// <param name="info">
		/// The diagram info object that we are to build off of.
		/// </param>
		/// <param name="obj">
		/// The object we wish to build the diagram for.
		/// </param>
		/// <remarks>
		/// This method will handle a standard object as well as a datasource object.
		/// The object must implement IObject or IDatasource in order for the diagramming
		/// to correctly build the objects.
		/// </remarks>
		private void buildDiagramForObject(DiagramInformation info, IObject obj)
		{
			DiagramObject diagObj = getDiagramObjectForObject(obj);
			
			info.DiagramObjects.Add(diagObj);
			
			// Sources feed the object, so each connector runs from the source box to the object's
			// box.
			for (int i=0; i<obj.SourceObjects.Count; ++i)
			{
				DiagramObject sourceObj = getDiagramObjectForObject(obj.SourceObjects[i].Object);
					
				info.DiagramObjects.Add(sourceObj);
					
				Connector conn = new Connector();
				conn.Text = (string)ResourceStringHelper.GetDiagrammingResourceString("source.connector.text");
				conn.StartObject = sourceObj;
				conn.EndObject = diagObj;
					
				info.Connectors.Add(conn);
			}
				
			// Dependents are fed by the object, so these connectors run from the object's box to
			// the dependent's box.
			for (int i=0; i<obj.DependentObjects.Count; ++i)
			{
				IObject depobj = obj.DependentObjects[i].Object;
					
				// Every source and dependent gets its own new box, so an object that is both a
				// source and a dependent appears twice.
				DiagramObject depObj = getDiagramObjectForObject(depobj);
					
				info.DiagramObjects.Add(depObj);
					
				Connector conn = new Connector();
				// A dependent whose Parent is this object is labelled as a result; other
				// dependents get the dependent label.
				if (depobj.Parent != null && depobj.Parent == obj)
				{
					conn.Text = (string)ResourceStringHelper.GetDiagrammingResourceString("result.connector.text");
				}
				else
				{
					conn.Text = (string)ResourceStringHelper.GetDiagrammingResourceString("dependent.connector.text");
				}
				conn.Font = new Font(conn.Font.FontFamily, 8);
													   
				conn.StartObject = diagObj;
				conn.EndObject = depObj;
					
				info.Connectors.Add(conn);
			}
		}
		
		/// <summary>
		/// Builds the diagram for the given executable.
		/// </summary>
		/// <param name="info">
		/// The diagram info object that we are to build off of.
		/// </param>
		/// <param name="exectable">
		/// The IExecutable we wnat to build the diagram for.
		/// </param>
		private void buildDiagramForExecutable(DiagramInformation info, IExecutable exectable)
		{
			DiagramObject diagObj = getDiagramObjectForObject(exectable);
			
			info.DiagramObjects.Add(diagObj);
		}
		
		
		/// <summary>
		/// Gets a diagrammable object representation of the objects we want to
		/// add to the diagram.
		/// </summary>
		/// <param name="obj">
		/// The object we need to represent as a diagrammable object  in the 
		/// diagram.
		/// </param>
		/// <returns>
		/// A basebd on what the object passed in implements we may either
		/// return the diagram representation that the object provides us
		/// through IDiagrammableObject or we will create a new shell one
		/// (RectangleDiagramObject) from the PHX common objects.
		/// </returns>
		private DiagramObject getDiagramObjectForObject(IObject obj)
		{
			DiagramObject diagramObject = null;
			
			// Objects that implement IDiagrammableObject supply their own box; the rest get a
			// light blue rectangle 75 high whose width is fitted to the name.
			if (obj is IDiagrammableObject)
			{
                diagramObject = ((IDiagrammableObject)obj).GetDiagramObjectForObject();
			}
			else
			{
				diagramObject = new RectangleDiagramObject();
				diagramObject.Text = obj.Name;
				diagramObject.BackColor = Color.LightBlue;
				diagramObject.BorderColor = Color.SteelBlue;
				diagramObject.BorderWidth = 4.0f;
				diagramObject.BorderStyle = System.Drawing.Drawing2D.DashStyle.Solid;
				diagramObject.Height = 75;
				diagramObject.DetermineOptimalWidth();
			}
			
			// Make sure that we store the objects ID in the Tag object
			// of the diagram object so that external managers can still
			// identify the objects.
			if ( diagramObject != null )
			{
				diagramObject.Tag = obj.GetObjectIdentifier();
			}
			
			return diagramObject;
		}

		#endregion
	}
}
