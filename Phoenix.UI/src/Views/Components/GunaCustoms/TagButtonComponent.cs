/*
 * Styles a Guna button used as a colored tag. The designer leaves it disabled, black with white
 * text, with transparent checked, disabled and hover colors. SetStyleAndDataToTag then sets the
 * label and copies one palette's colors into all of those states.
 */
using Phoenix.Core.Domain.Entities.Equipments.DEA.Logs.Enums;
using Phoenix.UI.Configs.Colors.DEA;

namespace Phoenix.UI.Views.Components.GunaCustoms
{
  public partial class TagButtonComponent : Guna.UI2.WinForms.Guna2Button
  {
    public TagButtonComponent()
    {
      this.InitializeComponent();
    }

    public void SetStyleAndDataToTag(string name, EnumPalletColors ePalletColors)
    {
      // A palette lookup that returns null makes the whole call do nothing, so the text and colors
      // stay as they were.
      var pc = DEAPalletColors.GetPalletColors(ePalletColors);
      if(pc != null)
      {
        // The same foreground and background go into the checked, disabled and hover states, so
        // the tag looks the same in every state, including the disabled state the designer starts
        // it in.
        this.Text = name;
        this.ForeColor = pc.ForeColor;
        this.FillColor = pc.BackColor;
        this.CheckedState.ForeColor = pc.ForeColor;
        this.CheckedState.FillColor = pc.BackColor;
        this.CheckedState.BorderColor = pc.BackColor;
        this.CheckedState.CustomBorderColor = pc.BackColor;
        this.DisabledState.ForeColor = pc.ForeColor;
        this.DisabledState.FillColor = pc.BackColor;
        this.DisabledState.BorderColor = pc.BackColor;
        this.DisabledState.CustomBorderColor = pc.BackColor;
        this.HoverState.ForeColor = pc.ForeColor;
        this.HoverState.FillColor = pc.BackColor;
        this.HoverState.BorderColor = pc.BackColor;
        this.HoverState.CustomBorderColor = pc.BackColor;
      }
    }
  }
}
