using System;
using System.Windows.Forms;
using System.Drawing;

namespace Galrilin.Phoenix.Core.Diagramming
{

	///<summary>
	/// Interface for Diagram Objects that can be edited via their own specialized editor.
	///</summary>
	/// <remarks>
	/// Examples of this would be the NotesBox and TextBlock, which have their own specialized text editor.
	/// </remarks>
	public interface ISpecializedAreaEditable
	{
		///<summary>
		/// Gets the rectangle defined by the old text that encapsulates the couner.
		///</summary>
		RectangleF GetSpecializedTextClipRectangle( Point point );

		/// <summary>
		/// Gets the initial text from this editor to initialize the text editor.
		/// </summary>
		/// <returns> the Initial text </returns>
		string GetInitialText( Point point );

		///<summary>
		/// Should the name of the Diagram Object be shown on the Editor.
		///</summary>
		bool DisplayAsObjectName( Point point );

		///<summary>
		/// Sets the string provided by the Specialized text editor.
		///</summary>
		void SetSpecializedText( Point point, string newText );

		///<summary>
		/// Called if the Specialized text editor is canceled.
		///</summary>
		void CancelSpecializedText( Point point );
	}
}
