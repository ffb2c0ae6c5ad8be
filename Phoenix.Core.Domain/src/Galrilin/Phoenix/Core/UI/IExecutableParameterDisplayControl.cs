/*
 * Declares a disposable control bound to an IExecutable and one of its IParameter values. It
 * offers separate controls for external and internal sources, and a settable PreviewState next to
 * a read-only SupportsPreviewState. It also returns the object type name as a ResourceString, both
 * with and without an article.
 */
using System;
using System.Windows.Forms;

using Galrilin.Phoenix.Core.Objects.Executable;
using Galrilin.Phoenix.Core.Types;

namespace Galrilin.Phoenix.Core.UI
{
    public interface IExecutableParameterDisplayControl : IDisposable
    {
        IExecutable Executable { get; set; }
        IParameter Parameter { get; set; }

        Control GetExternalSourceDisplayControl();
        Control GetInternalSourceDisplayControl();

        bool PreviewState { get; set; }
        bool SupportsPreviewState { get; }
        ResourceString GetObjectTypeName();
        ResourceString GetObjectTypeNameWithArticle();
    }
}
