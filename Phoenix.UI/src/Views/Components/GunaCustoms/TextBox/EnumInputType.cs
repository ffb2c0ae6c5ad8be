namespace Phoenix.UI.Views.Components.GunaCustoms.TextBox
{
    /// <summary>
    /// Which characters a Guna2TextBoxCustom accepts and how it formats them.
    /// </summary>
    public enum EnumInputType
    {
        All = 0,
        TextOnly,
        TextAndNumber,
        NumberOnly,
        Date,
        Time,
        PhoneNumber,
        Height,
        Weight,
    }
}
