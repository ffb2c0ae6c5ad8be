/*
 * Pairs a Windows Forms dialog result with a Guid that identifies the dialog. The generic form
 * adds class-typed data, which is null unless given.
 */
using System;

namespace Quavevel.Phoenix.Core.Messages
{
    public class DialogResult
    {
        public Guid Id { get; set; }

        public System.Windows.Forms.DialogResult Result { get; set; }

        public DialogResult(System.Windows.Forms.DialogResult result, Guid id)
        {
            Result = result;
            Id = id;
        }
    }

    public class DialogResult<T> : DialogResult where T : class
    {
        public T Data { get; set; }

        public DialogResult(System.Windows.Forms.DialogResult result, Guid id, T data = null) : base(result, id)
        {
            Data = data;
        }
    }
}
