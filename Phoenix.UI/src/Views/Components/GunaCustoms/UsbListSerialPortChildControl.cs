/*
 * Shows the names of available serial ports in a combo box and reports changes to that list. While
 * the control is enabled and visible, a background loop asks the board-manager use case for port
 * names every 250 ms, running each check on the UI thread. Each check compares the found names
 * with the combo items, adds or removes items, and raises one status event per affected port.
 * Hiding or disabling the control empties the list, and showing it again restarts the loop.
 */
using Phoenix.Application.Interfaces.UseCases.Equipments.DEA.DEABoardManagerUseCase;
using Phoenix.UI.Components.Shared.SubComponents.Notifications.Enums;
using Phoenix.UI.Components.Shared.SubComponents.Notifications.EventsArgs;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace Phoenix.UI.Views.Components.GunaCustoms
{
  [DefaultEvent(nameof(SelectedIndexChanged))]
  public partial class UsbListSerialPortChildControl : Control
  {
    /// <summary>
    /// Raised with the combo box as sender, once per affected port name; an empty name with
    /// E_SERIAL_PORT_NONE means the list became empty.
    /// </summary>
    public event EventHandler<StatusSerialPortEventArgs> OnStatusSerialPortChanged;

    /// <summary>
    /// Holds the task that StartNew returns for an async lambda. That task completes at the
    /// lambda's first await, not when the polling loop ends.
    /// </summary>
    private Task TaskToSearchSerialPortsAvailable;
    /// <summary>
    /// Resolved from Program.GetTypeService the first time polling starts, not in the constructor.
    /// </summary>
    private IDEABoardManagerUseCase _DEABoardManagerUseCase;

    public UsbListSerialPortChildControl()
    {
      this.InitializeComponent();
      // The designer creates the combo box but does not add it, so it is added to the control
      // here.
      this.Controls.Add(this.ComboBoxPortSerial);
    }

    protected override void OnPaint(PaintEventArgs pe)
    {
      base.OnPaint(pe);
    }

    #region UI Layout methods for changing size and internal visible items.
    private Size SizeComboBox
    {
      get => this.ComboBoxPortSerial.Size;
      set
      {
        // The item height is kept 6 pixels under the requested height. For example, a
        // 40-pixel-high control gives ItemHeight 34, which matches the designer values. A
        // requested height below 6 is ignored.
        var height = value.Height - 6;
        if(height < 0)
          return;

        this.ComboBoxPortSerial.AutoSize = true;
        this.ComboBoxPortSerial.ItemHeight = height;
        this.ComboBoxPortSerial.Size = value;
        this.ComboBoxPortSerial.AutoSize = false;
      }
    }
    #endregion

    #region Properties
    /// <summary>
    /// Null when nothing is selected.
    /// </summary>
    [Browsable(false)] public string SerialPortName => this.ComboBoxPortSerial.SelectedItem as string;

    [Browsable(false)]
    public int SelectedIndex
    {
      get => this.ComboBoxPortSerial.SelectedIndex;
      set
      {
        // Callers on other threads are marshalled to the UI thread through Invoke. In either case
        // the combo box is repainted after the change.
        if(this.ComboBoxPortSerial.InvokeRequired)
        {
          this.ComboBoxPortSerial.Invoke(new Action(() =>
          {
            this.ComboBoxPortSerial.SelectedIndex = value;
            this.ComboBoxPortSerial.Invalidate();
          }));
        }
        else
        {
          this.ComboBoxPortSerial.SelectedIndex = value;
          this.ComboBoxPortSerial.Invalidate();
        }
      }
    }
    #endregion

    #region Events
    /// <summary>
    /// Subscriptions go straight to the combo box, so handlers receive the combo box, not this
    /// control, as sender.
    /// </summary>
    public event EventHandler SelectedIndexChanged
    {
      add => this.ComboBoxPortSerial.SelectedIndexChanged += value;
      remove => this.ComboBoxPortSerial.SelectedIndexChanged -= value;
    }
    #endregion

    #region Methods
    /// <summary>
    /// Removes items from the last to the first and raises no status events.
    /// </summary>
    public void ClearSerialPorts()
    {
      if(this.HasSerialPortsInComboBoxList())
      {
        for(int i = this.ComboBoxPortSerial.Items.Count - 1; i >= 0; i--)
          this.ComboBoxPortSerial.Items.RemoveAt(i);
      }
    }
    #endregion

    #region Events
    private void UsbListSerialPortChildControl_Resize(object sender, EventArgs e) => this.SizeComboBox = this.Size;

    private void UsbListSerialPortChildControl_VisibleChanged(object sender, EventArgs e)
    {
      // The polling loop checks the same two flags, so disabling or hiding the control also ends
      // any running loop.
      if(this.Enabled && this.Visible)
        this.StartTaskToSearchForSerialPortsAvailable();
      else
        this.ClearSerialPorts();
    }
    #endregion

    #region Search for SerialPorts
    private bool HasSerialPortsInComboBoxList() => this.ComboBoxPortSerial.Items.Count > 0;

    private List<string> GetListSerialPortsInComboBox() => 
      this.ComboBoxPortSerial.Items.Cast<string>().ToList();

    private void StartTaskToSearchForSerialPortsAvailable()
    {
      // A task in any state other than RanToCompletion blocks a new start, including a faulted or
      // cancelled one.
      if(this.TaskToSearchSerialPortsAvailable != null && this.TaskToSearchSerialPortsAvailable.Status != System.Threading.Tasks.TaskStatus.RanToCompletion)
        return;

      try
      {
        if(this._DEABoardManagerUseCase == null)
          this._DEABoardManagerUseCase = Program.GetTypeService<IDEABoardManagerUseCase>();

        this.TaskToSearchSerialPortsAvailable?.Dispose();
        this.TaskToSearchSerialPortsAvailable = null;
        this.TaskToSearchSerialPortsAvailable = Task.Factory.StartNew(async () =>
        {
          // Each pass runs the check on the UI thread through Invoke and then waits 250 ms.
          while(this.Enabled && this.Visible)
          {
            this.Invoke(new Action(() =>
            {
              this.LookForSerialPortNames();
            }));

            await Task.Delay(250);
          }
        });
      }
      catch(Exception){}
    }

    private void NotifyStatusSerialPort(string serialPortName, EnumStatusSerialPort eStatusPortSerial)
    {
      var arg = new StatusSerialPortEventArgs(serialPortName, eStatusPortSerial);
      OnStatusSerialPortChanged?.Invoke(this.ComboBoxPortSerial, arg);
    }

    private void LookForSerialPortNames()
    {
      try
      {
        var found_ports_name = this._DEABoardManagerUseCase
          .GetPortNamesAvailableToConnect();

        // Only the counts are compared here. Equal counts end the check at once, with no change to
        // the list and no event.
        if(found_ports_name.Count == this.ComboBoxPortSerial.Items.Count)
          return;

        //It will Add Items to ComboBox.
        if(!this.HasSerialPortsInComboBoxList())
        {
          if(found_ports_name.Count == 0)
            return;

          // This branch is the first fill of an empty list. Sorted stays true afterwards, so names
          // added later are also placed in order.
          this.ComboBoxPortSerial.Sorted = true;
          this.ComboBoxPortSerial.Items.AddRange(found_ports_name.ToArray());
          this.ComboBoxPortSerial.SelectedIndex = 0;
          found_ports_name.ForEach(sp => this.NotifyStatusSerialPort(sp, EnumStatusSerialPort.E_SERIAL_PORT_DETECTED));
        }
        //it will update ComboBox with new statuses for SerialPortsNames.
        else
        {
          if(found_ports_name.Count > this.ComboBoxPortSerial.Items.Count)
          {
            var serial_ports_in_combobox = this.GetListSerialPortsInComboBox();
            // Only names not already listed are added, and each one raises NEW_DETECTED.
            var new_ports = found_ports_name.Except(serial_ports_in_combobox).ToList();

            this.ComboBoxPortSerial.Items.AddRange(new_ports.ToArray());
            new_ports.ForEach(sp => this.NotifyStatusSerialPort(sp, EnumStatusSerialPort.E_SERIAL_PORT_NEW_DETECTED));
          }
          else
          {
            // Example: the list holds COM1, COM3 and COM5, the check finds only COM1, and
            // GetPortName returns COM3. COM3 then gets CONNECTION_SHUTDOWN, COM5 gets
            // UNPLUGGED_IN, and both are removed.
            var serial_ports_missing = this.GetListSerialPortsInComboBox().Except(found_ports_name).ToList();
            var actual_port_name = this._DEABoardManagerUseCase.GetPortName();

            //In case of this port shut down.
            if(serial_ports_missing.Contains(actual_port_name))
            {
              serial_ports_missing.Remove(actual_port_name);

              this.ComboBoxPortSerial.Items.Remove(actual_port_name);
              this.NotifyStatusSerialPort(actual_port_name, EnumStatusSerialPort.E_SERIAL_PORT_CONNECTION_SHUTDOWN);

              if(serial_ports_missing.Count > 0)
                serial_ports_missing.ForEach(sp => NotifyStatusSerialPort(sp, EnumStatusSerialPort.E_SERIAL_PORT_UNPLUGGED_IN));
            }
            else
            {
              serial_ports_missing.ForEach(sp => this.NotifyStatusSerialPort(sp, EnumStatusSerialPort.E_SERIAL_PORT_UNPLUGGED_IN));
            }

            //To remove items from combobox.
            serial_ports_missing.ForEach(sp => this.ComboBoxPortSerial.Items.Remove(sp));

            //To cause Visuals to be update.
            if(!this.HasSerialPortsInComboBoxList())
              this.NotifyStatusSerialPort("", EnumStatusSerialPort.E_SERIAL_PORT_NONE);
          }
        }
      }
      catch(Exception){}
    }
    #endregion
  }
}
