/*
 * Declares a disposable wrapper that exposes a Windows Forms Control for a settable TextObject. It
 * carries font, back colour, a read-only flag and a separate back colour for read-only state.
 * Population, rebuild and flush calls are declared apart from each other, and a
 * DataChangedEventArgs event reports datasource changes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Galrilin.Phoenix.Core.Objects.Common.Text;
using Galrilin.Phoenix.Core.Data;

namespace Galrilin.Phoenix.Core.Text
{
    public interface ITextControl : IDisposable
    {
        Color BackColor { get; set; }
        Control Control { get; }
        Font TextFont { get; set; }
        void RebuildForTextChange();
        string Name { get; set; }
        void PopulateFromTextObject(TextObject textObject);
        TextObject TextObject { get; set; }
        bool ReadOnly { get; set; }
        Color ReadOnlyBackColor { get; set; }
        void FlushChanges();

        event EventHandler<DataChangedEventArgs> DatasourceDataChanged;

    }
}
