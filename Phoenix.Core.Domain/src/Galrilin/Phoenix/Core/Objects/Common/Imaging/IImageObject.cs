/*
 * Declares an auditable object wrapping an image, which loads from a file or stream and saves to a
 * file or stream, checks formats against separate import and export lists, frees the image on
 * request and raises ImageChanged.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

using Galrilin.Phoenix.Core.Help;
using Galrilin.Phoenix.Core.Objects.Auditing;

namespace Galrilin.Phoenix.Core.Objects.Common.Imaging;

public interface IImageObject : IObject, IHelpInfoProvider, IAuditable
{
	Image Image
	{
		get;
	}

	void SaveImage(string filename, ImageFormat format);

	void SaveImage(string filename);

	void SaveImage(Stream stream);

	void DisposeImage();

	bool ValidExportFormat(ImageFormat format);

	List<ImageFormat> ValidExportFormats
	{
		get;
	}

	void LoadImage(string filename);

	void LoadImage(Stream stream);

	bool ValidImportFormat(ImageFormat format);

	List<ImageFormat> ValidImportFormats
	{
		get;
	}

	event EventHandler ImageChanged;
}
