using System;

namespace Galrilin.Phoenix.Core.Objects.Executable.Mapping
{
    /// <summary>
    /// Pairs the executable that raised a mapping event with that event's own arguments, so
    /// handlers see both without a second lookup.
    /// </summary>
    public abstract class MappingEventArgs<T> : EventArgs
    {
        private IExecutable executable;
        private T eventArgs;

        /// <summary>
        /// Initializes a new instance of the <see cref="MappingEventArgs{T}"/> class.
        /// </summary>
        public MappingEventArgs(IExecutable executable, T eventArgs)
        {
            // Both values are stored as given; neither is checked for null.
            this.executable = executable;
            this.eventArgs = eventArgs;
        }

        /// <summary>
        /// Gets the executable.
        /// </summary>
        /// <value>The executable.</value>
        public IExecutable Executable
        {
            get { return executable; }
        }

        /// <summary>
        /// Gets the event args.
        /// </summary>
        /// <value>The event args.</value>
        public T EventArgs
        {
            get { return eventArgs; }
        }

    }
}
