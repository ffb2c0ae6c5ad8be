/*
 * Event data for a click on a data point: the point, its series, the pressed mouse buttons and the
 * modifier state, plus helpers that each test a single modifier flag.
 */
using System;
using System.Windows.Forms;

namespace Galrilin.Phoenix.Core.Charting
{
    public class DataPointClickedEventArgs : EventArgs
    {
        private IDataPoint dataPoint;
        private ISeries series;
        private MouseButtons buttons;
        private ShiftState shiftState;

        public DataPointClickedEventArgs(IDataPoint dataPoint, MouseButtons buttons, ShiftState shiftState, ISeries series)
        {
            this.dataPoint = dataPoint;
            this.buttons = buttons;
            this.shiftState = shiftState;
            this.series = series;
        }

        public IDataPoint DataPoint
        {
            get { return dataPoint; }
        }

        /// <summary>
        /// MouseButtons is a flags enum, so more than one button can be reported at once.
        /// </summary>
        public MouseButtons Buttons
        {
            get { return buttons; }
        }
        
        public ShiftState ShiftState
        {
            get { return shiftState; }
        }

        public ISeries Series
        {
            get { return series; }
        }

        /// <summary>
        /// Determimes if Shift key is pressed
        /// </summary>
        public bool IsShiftKeyDown
        {
            // Each helper masks one flag, so combinations count: a state of Shift and Ctrl makes
            // IsShiftKeyDown and IsCtrlKeyDown true, while IsAltKeyDown stays false.
            get { return (shiftState & ShiftState.Shift) == ShiftState.Shift; }
        }

        /// <summary>
        /// Determimes if Alt key is pressed
        /// </summary>
        public bool IsAltKeyDown
        {
            get { return (shiftState & ShiftState.Alt) == ShiftState.Alt; }
        }

        /// <summary>
        /// Determimes if Ctrl key is pressed
        /// </summary>
        public bool IsCtrlKeyDown
        {
            get { return (shiftState & ShiftState.Ctrl) == ShiftState.Ctrl; }
        }
    }
}
