using System;

namespace Galrilin.Phoenix.Core.Library
{
    /// <summary>
    /// Custom attribute to identify the palette name of a class.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class LibraryPaletteNameAttribute : Attribute
    {
        /// <summary>
        /// Sort index -1 puts the item before items that have the default Int32.MaxValue.
        /// </summary>
        public LibraryPaletteNameAttribute(string paletteName)
            : this(paletteName, 0, -1)
        {           
        }

        /// <summary>
        /// A sort index of Int32.MaxValue puts the item at the end of its tab.
        /// </summary>
        public LibraryPaletteNameAttribute(string paletteName, int paletteIndex)
            : this(paletteName, paletteIndex, Int32.MaxValue)
        {
        }

        // If not explicitly set, order puts item at the end of the list.
        private int sortIndex = Int32.MaxValue;
        public LibraryPaletteNameAttribute(string paletteName, int paletteIndex, int sortIndex)
        {
            this.paletteName = paletteName;
            this.paletteIndex = paletteIndex;
            this.sortIndex = sortIndex;
        }

        private string paletteName;
        private int paletteIndex;

        /// <summary>
        /// The overall palette name.
        /// </summary>
        /// <remarks>
        /// Category label will still exist as content.
        /// </remarks>
        public string PaletteName
        {
            get
            {
                return paletteName;
            }
            set
            {
                if (value != paletteName)
                {
                    paletteName = value;
                }
            }
        }

        /// <summary>
        /// The index of the palette shown in the tab control.
        /// </summary>
        public int PaletteIndex
        {
            get
            {
                return paletteIndex;
            }
            set
            {
                if (value != paletteIndex)
                {
                    paletteIndex = value;
                }
            }
        }

        /// <summary>
        /// The order of the palette in its parent tab.
        /// </summary>
        public int SortIndex
        {
            get
            {
                return sortIndex;
            }
            set
            {
                sortIndex = value;
            }
        }

        /// <summary>
        /// The name of a parent palette that will be created. 
        /// This value can have palette path-like names (e.g., parentPaletteName1/parentpaletteName2/.../parentPaletteNameN or parentPaletteName1\parentpaletteName2\...\parentPaletteNameN), which will result in nested parent tabs being created.
        /// This value can also be the same as the value in the PaletteName property.  This allows for the creation of folders of the same name residing in the parent tab control (thus correlating with a .paletteComponent file
        /// of a matching name residing in the root of the master configuration settings folder).
        /// If this attribute is not used (the default), any palettes associated with this library item become sub-tabs of one of the "fixed" parents tab.
        /// </summary>
        public string ParentPaletteName { get; set; }
    }
}
