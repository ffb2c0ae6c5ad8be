/*
 * Wraps a serial-port combo box and a connect button behind public methods, so a parent screen can
 * fill, sort, query and select ports without touching the controls directly. The button starts
 * disabled. ValidFieldForm re-enables it whenever the combo box gains a selection, and
 * EnableButton lets callers set it directly. Clicks are forwarded through OnConnect, while
 * OnSelectedIndexChanged subscribes callers straight to the combo box event.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace Phoenix.UI.Components.Settings.TabsSettings;

public partial class TabOneSettingsControl : UserControl {
    public TabOneSettingsControl() {
        InitializeComponent();

        // Runs after InitializeComponent so the button stays disabled until a port is picked.
        SetPropertiesToInitialize();
    }

    private void SetPropertiesToInitialize() {
        BtnConnect.Enabled = false;
    }

    private void ComboBoxSerialPort_SelectedIndexChanged(object sender, EventArgs e) {
        ValidFieldForm();
    }

    // Métodos para expor eventos
    [Browsable(true)]
    public event EventHandler OnSelectedIndexChanged {
        // Handlers attach to the combo box itself, so they get it as sender and run after
        // ValidFieldForm's handler, which InitializeComponent wires first.
        add => ComboBoxSerialPort.SelectedIndexChanged += value;
        remove => ComboBoxSerialPort.SelectedIndexChanged -= value;
    }

    public event EventHandler? OnConnect;

    // Métodos para ComboBox
    public int SerialPortsCounts() {
        return ComboBoxSerialPort.Items.Count;
    }

    public void ComboBoxClearAll() {
        // Walks from the last index down so each RemoveAt leaves the indices still to visit
        // unchanged.
        for (int i = ComboBoxSerialPort.Items.Count - 1; i >= 0; i--) {
            ComboBoxSerialPort.Items.RemoveAt(i);
        }
    }

    public void AddRangeToComboBox(List<string> portNames) {
        ComboBoxSerialPort.Items.AddRange([.. portNames]);
    }

    public void SelectIndexToComboBox(int i) {
        ComboBoxSerialPort.SelectedIndex = i;
    }

    public void SelectItemComboBox(string item) {
        ComboBoxSerialPort.SelectedItem = item;
    }

    public void SortedComboBox(bool sorted) {
        ComboBoxSerialPort.Sorted = sorted;
    }

    public string? GetPortNameSelected() {
        // Null when nothing is selected or the selected item is not a string.
        return ComboBoxSerialPort.SelectedItem as string;
    }

    public List<string> GetAllValuesComboBox() {
        // Follows the current item order, which is alphabetical once SortedComboBox(true) has been
        // called.
        return [.. ComboBoxSerialPort.Items.Cast<object>().Select(item => item.ToString()!)];
    }

    public void RemoveItemFromComboBox(string item) {
        ComboBoxSerialPort.Items.Remove(item);
    }

    public bool ContainsComboBox(string item) {
        return ComboBoxSerialPort.Items.Contains(item);
    }

    // Métodos para Button
    public void EnableButton(bool enable) {
        BtnConnect.Enabled = enable;
    }

    // Método de evento Click no button
    private void BtnConnect_Click(object sender, EventArgs e) {
        // Forwards the button, not this control, as sender.
        OnConnect?.Invoke(sender, e);
    }

    private void ValidFieldForm() {
        // SelectedIndex is -1 when nothing is selected, which disables the button.
        if (ComboBoxSerialPort.SelectedIndex >= 0) {
            BtnConnect.Enabled = true;
            return;
        }

        BtnConnect.Enabled = false;
    }
}
