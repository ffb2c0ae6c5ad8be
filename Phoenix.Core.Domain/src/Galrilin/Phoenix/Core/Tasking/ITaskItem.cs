/*
 * Declares a task entry that combines selection, ordering through IComparable, and disposal. Each
 * entry is linked both to an owning TaskItemCollection and to a parent/child tree typed with the
 * concrete TaskItem. Error state is read-only and changes only through Error and ResetError.
 * Separate plain EventHandler events cover completion, error, category and other property changes.
 */
using System;
using System.ComponentModel;
using Galrilin.Phoenix.Core.Types;
using Galrilin.Phoenix.Core.Collections;

namespace Galrilin.Phoenix.Core.Tasking
{

    public interface ITaskItem : ISelectable, IComparable, IDisposable
    {
        Guid Id { get; }
        Guid OwnerId { get; }
        TaskItemCollection OwnerCollection { get; set; }
        TaskItemCategory Category { get; set; }
        TaskItem ParentTaskItem { get; set; }
        GenericCollection<TaskItem > ChildTaskItems { get; }
        bool Required { get; set; }
        int Index { get; set; }
        bool Completed { get; set; }
        bool InError { get; }
        ResourceString ErrorMessage { get; }
        void Error(ResourceString errorMessage);
        void ResetError();
        void Reset();

        string Text { get; }
        event EventHandler CompletedChanged;
        event EventHandler InErrorChanged;
        event EventHandler CategoryChanged;
        event EventHandler PropertyChanged;
    }
}
