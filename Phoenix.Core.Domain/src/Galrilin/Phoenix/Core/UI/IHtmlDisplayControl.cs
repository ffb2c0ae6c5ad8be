/*
 * Declares a disposable control that displays HTML from an HtmlObject, an HtmlLink, a URL string
 * or raw markup, with Clear and read-back of the current HtmlObject.
 */
using System;
using System.Windows.Forms;

using Galrilin.Phoenix.Core.Objects.Common.Html;

namespace Galrilin.Phoenix.Core.UI
{
    public interface IHtmlDisplayControl : IDisposable
    {
        HtmlObject HtmlObject { get; }
        void Display(HtmlObject htmlObject);
        void Display(HtmlLink link);
        void DisplayLink(string urlAddress);
        void DisplayHtml(string html);
        void Clear();
        Control Control { get; }
        bool IsDisposed { get; }
    }
}
