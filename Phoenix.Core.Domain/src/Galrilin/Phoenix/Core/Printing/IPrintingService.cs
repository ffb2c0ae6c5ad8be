using System;
using System.Collections.Generic;
using Galrilin.Phoenix.Core.Services;
using System.Windows.Forms;

namespace Galrilin.Phoenix.Core.Printing
{
	/// <summary>
	/// The print service provides logic for how to print objects.  Many objects are given a default handler and set of print settings.
	/// Services can modify the handler and settings via the <see cref="IPrintingService"/>.  This service works with <see cref="IPrintable"/>
	/// objects only
	/// </summary>
	public interface IPrintingService : IService
	{
		
		#region Methods

		/// <summary>
		/// Registers a new printing handler for the given type. If there is already a handler registered for the type,
		/// then registration will fail.</summary>
		/// <param name="handler">The print handler that knows how to handle printing for the type.</param> 
		/// <param name="objectType">The type of object that handler can handle pritning for.</param> 
		void RegisterPrintingHandler(IPrintingHandler handler, Type objectType);

		/// <summary>
		/// Unregisters a printing handler for the given type.
		/// </summary>
		/// <param name="handler">The printing handler to unregister.</param>
		/// <param name="objectType">The type of object that handler can handle pritning for.</param> 
		void UnregisterPrintingHandler(IPrintingHandler handler, Type objectType);

		/// <summary>
		/// Gets the printing handler that is registered for the given type.
		/// </summary>
		/// <param name="objectType">The type for which we are looking for a print handler.</param>
		/// <returns>The registered handler if found, otherwise null</returns>
		IPrintingHandler GetHandler(Type objectType);

		/// <summary>
		/// Gets all the print handlers registered with the printing service.
		/// </summary>
		/// <returns>An array of all the printing handlers.</returns>
		IList<IPrintingHandler> GetAllRegisteredHandlers();

		/// <summary>
		/// Prints the object via the default printing mechanism.
		/// </summary>
		/// <param name="objectToPrint">The object to print.</param>
		/// <returns>The result of the print.</returns>
		PrintResult PrintObject(IPrintable objectToPrint);

		/// <summary>
		/// Prints the object using the default printing mechanism
		/// </summary>
		/// <param name="objectToPrint">The object to be printed.</param>
		/// <param name="showDialog">Whether or not to show print dialog.</param>
		/// <returns>The result of the print.</returns>
		PrintResult PrintObject(IPrintable objectToPrint, bool showDialog);

		/// <summary>
		/// Prints the object using the default printing mechanism
		/// </summary>
		/// <param name="objectToPrint">The object to be printed.</param>
		/// <param name="settings">The print settins to print the object with</param>
		/// <returns>The result of the print.</returns>
		PrintResult PrintObject(IPrintable objectToPrint, IPrintSettings settings);


		/// <summary>
		/// Prints the object with or without a dialog, numbering pages from startingPage.
		/// </summary>
		PrintResult PrintObject(IPrintable objectToPrint, bool showDialog, int startingPage);

		/// <summary>
		/// Prints the object with the given settings, numbering pages from startingPage.
		/// </summary>
		PrintResult PrintObject(IPrintable objectToPrint, int startingPage, IPrintSettings settings);

		/// <summary>
		/// Shows a preview of how the object would print
		/// </summary>
		/// <param name="objectToPrint">The object to show print previews.</param>
		void PrintPreviewObject(IPrintable objectToPrint);

		/// <summary>
		/// Gets the print settings for the object type
		/// </summary>
		/// <param name="objectType">The type to get the print settings for</param>
		/// <returns>Print setting object for the type</returns>
		IPrintSettings GetPrintSettings(Type objectType);

		/// <summary>
		/// Gets the print settings for a type
		/// </summary>
		/// <typeparam name="T">The type to get print settings for.</typeparam>
		/// <returns>The print settings for the type. Will return null if the type is unregistered.</returns>
		IPrintSettings GetPrintSettings<T>() where T: class, IPrintable;

		/// <summary>
		/// Saves the print setting for future use.
		/// </summary>
		void SavePrintSettings(Type objectType, IPrintSettings printSettings);
		/// <summary>
		/// Saves the print settings for type T for future use, as the Type overload does.
		/// </summary>
		void SavePrintSettings<T>(IPrintSettings printSettings);

		/// <summary>
		/// Registers print settings class U for type T. The new() constraint lets the service
		/// create U with its parameterless constructor.
		/// </summary>
		void RegisterPrintSettingsForType<T, U>() where T: class
													   where U: class, IPrintSettings, new();

		/// <summary>
		/// Registers a control for editing the given print settings. T must be a Windows Forms
		/// Control that also implements IPrintSettingsControl, so it can be hosted in the print
		/// settings container.
		/// </summary>
		void RegisterPrintSettingsControl<T>(IPrintSettings printSettings, T control) where T: Control, IPrintSettingsControl;

		/// <summary>
		/// Gets a print settings control container for print settings
		/// </summary>
		/// <param name="settings">The print settings to get the control container for</param>
		/// <returns>The print control container</returns>
		IPrintSettingsControl GetPrintSettingsControl(IPrintSettings settings);

		/// <summary>
		/// Gets all registered print settings
		/// </summary>
		/// <returns>All registered print setting</returns>
		IPrintSettings[] GetAllPrintSettings();

		/// <summary>
		/// Creates a dialog for user to set print paramaters and print. Use this as an alternative
		/// to <see cref="PrintObject(IPrintable)"/> method. This dialog allows users to select printer, page setup, and page breaks.
		/// </summary>
		/// <returns>A print dialog.</returns>
		PrintDialog CreateDefaultPrintDialog();

		#endregion

	}
}
