/*
 * Serializable start and end colors with a switch for whether a gradient is used. The start color
 * can never be Color.Empty. The end color and the flag are stored as given, but the getters expose
 * them only together: EndColor reads Empty unless the flag is on, and UseGradient reads true only
 * when a non-empty end color is also set. Each change raises ColorChanged.
 */
using System;
using System.Drawing;
using System.Runtime.Serialization;
using Galrilin.Phoenix.Core.Data;
using Galrilin.Phoenix.Core.Objects;
using Galrilin.Phoenix.Core.Services;
using Galrilin.Phoenix.Core.Types;
using Galrilin.Phoenix.Core.Utils;

namespace Galrilin.Phoenix.Core.UI
{
    [Serializable]
    public class GradientColor  : SerializableObject, ICloneable
    {
        private Color startColor;
        private Color endColor;
        private bool useGradient;

        public GradientColor (Color startColor, Color endColor)
        {
            // Color.Empty is rejected with a localized message. The gradient flag starts false, so
            // a new instance reads as a plain color.
            if (startColor == Color.Empty)
            {
                throw new ArgumentException((string)ResourceStringHelper.GetUIResourceString("invalid.start.color"));
            }
            this.startColor = startColor;
            this.endColor = endColor;
        }

        protected GradientColor(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        public Color StartColor
        {
            get { return this.startColor; }
            set
            {
                // An Empty value throws before anything changes or any event fires.
                if (value != this.startColor)
                {
                    if (value != Color.Empty)
                    {
                        this.startColor = value;
                    }
                    else
                    {
                        throw new ArgumentException((string)ResourceStringHelper.GetUIResourceString("invalid.start.color"));
                    }
                    this.fireColorChanged();
                }
            }
        }

        public Color EndColor
        {
            get 
            {
                // The stored end color survives while the gradient is off, so turning UseGradient
                // on again restores it.
                if (this.useGradient)
                {
                    return this.endColor;
                }
                return Color.Empty; 
            }
            set
            {
                if (this.endColor != value)
                {
                    this.endColor = value;
                    this.fireColorChanged();
                }
            }
        }

        public bool UseGradient
        {
            get 
            {
                // For example, after setting UseGradient to true while the end color is Empty,
                // this still reads false. The stored flag stays true, though, and takes effect
                // once an end color is set.
                return (this.endColor != Color.Empty) && this.useGradient;
            }
            set
            {
                if (this.useGradient != value)
                {
                    this.useGradient = value;
                    this.fireColorChanged();
                }
            }
        }

        public event EventHandler ColorChanged
        {
            add
            {
                this.colorChanged += value;
            }
            remove
            {
                this.colorChanged -= value;
            }
        }
        /// <summary>
        /// NonSerialized on the backing field keeps subscribers out of the serialized data.
        /// </summary>
        [field: NonSerialized]
        private event EventHandler colorChanged;

        public override bool Equals(object obj)
        {
            if (obj is GradientColor)
            {
                GradientColor gc = (GradientColor)obj;
                // Equality uses the effective values, so two colors with the gradient off are
                // equal even when their stored end colors differ.
                return ((gc.StartColor.Equals(this.StartColor)) && (gc.EndColor.Equals(this.EndColor)) && (gc.UseGradient == this.UseGradient));
            }
            return false;
        }

        /// <summary>
        /// Uses the effective values through the public getters, like Equals.
        /// </summary>
        public override int GetHashCode()
        {
            return (this.StartColor.GetHashCode() ^ this.EndColor.GetHashCode() ^ this.UseGradient.GetHashCode());
        }

        public object Clone()
        {
            // Clone copies the stored fields rather than the effective values, which keeps a
            // hidden end color. No ColorChanged handlers are carried over.
            GradientColor color = new GradientColor(this.startColor, this.endColor);
            color.UseGradient = this.useGradient;
            return color;
        }

        private void fireColorChanged()
        {
            if (this.colorChanged != null)
            {
                this.colorChanged(this, EventArgs.Empty);
            }
        }
    }
}
