/*
 * Event data carrying one context mapping, which is set at construction and exposed read-only.
 */
using System;

using Galrilin.Phoenix.Core.Utils;

namespace Galrilin.Phoenix.Core.Objects.Executable.Mapping
{
    public class ContextMappingEventArgs : EventArgs
    {
        #region Default Constructors (1) 

        public ContextMappingEventArgs(IContextMapping contextMapping)
        {
            this.contextMapping = contextMapping;
        }

        #endregion Default Constructors 


        #region Properties (1) 

        /// <summary>
        /// Assigned only in the constructor, so every handler of one event sees the same mapping.
        /// </summary>
        private IContextMapping contextMapping;
        public IContextMapping ContextMapping
        {
            get { return contextMapping; }
        }

        #endregion Properties 
    }
}
