/*
 * Pairs a reference with a selection flag and raises IsSelectedChanged when the flag changes.
 */
using System;

namespace Galrilin.Phoenix.Core.Types
{

    /// <summary>
    /// A class which wraps an object in a IsSelectable object.
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public class Selectable<T> where T : class
    {
        public event EventHandler IsSelectedChanged;

        public T SelectableObject { get; set; }

        public Selectable(T obj)
        {
            SelectableObject = obj;
        }

        private bool _isSelected;
        public bool IsSelected
        {
            get
            {
                return _isSelected;
            }
            set
            {
                // Assigning the current value again raises nothing, so handlers see only real
                // transitions. The event fires after the new value is stored, so handlers read the
                // updated flag.
                if (value != _isSelected)
                {
                    _isSelected = value;
                    IsSelectedChanged?.Invoke(this, EventArgs.Empty);
                }
            }
        }
    }
}
