/*
 * Serves as the base for line end caps: each subclass supplies an outline path and an ordering
 * index, and is filled with offset 0 unless it overrides these. Two caps are equal exactly when
 * they have the same runtime type, and caps sort by ordering index.
 */
using System;
using System.Drawing.Drawing2D;

namespace Galrilin.Phoenix.Core.Diagramming.LineEndCaps
{
    [Serializable]
    public abstract class LineEndCap : IComparable
    {
        public abstract GraphicsPath GetLineEndCapPath();

        public abstract int GetOrderIndex();

        public LineEndCap() { }

        public virtual bool IsFilledIn()
        {
            return true;
        }

        public virtual int GetOffset()
        {
            return 0;
        }

        public override bool Equals(object obj)
        {
            return (obj != null) && (obj is LineEndCap) && (obj.GetType().Equals(GetType()));
        }

        public override int GetHashCode()
        {
            return GetType().GetHashCode();
        }

        public int CompareTo(object obj)
        {
            if (obj is LineEndCap)
            {
                var lineEndCap = (LineEndCap)obj;
                return GetOrderIndex().CompareTo(lineEndCap.GetOrderIndex());
            }
            // A null or non-cap argument compares as greater, so this cap sorts before it.
            return -1;
        }
    }
}
