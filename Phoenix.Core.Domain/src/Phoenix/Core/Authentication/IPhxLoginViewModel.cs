namespace Phoenix.Core.Authentication;

/// <summary>
/// NONE means no form field should take focus.
/// </summary>
public enum FocusField { NONE, PASSWORD, USERNAME }

public interface IPhxLoginViewModel : IPhxFlowViewModel
{
    /// <summary>
    /// Gets or sets the focused form field.
    /// </summary>
    /// <value>The focused form field.</value>
    FocusField FocusField { get; set; }

    /// <summary>
    /// Error text shown on the login form.
    /// </summary>
    IFormattedText Error { get; set; }

    /// <summary>
    /// Gets or sets the username.
    /// </summary>
    /// <value>The username.</value>
    string Username { get; set; }

    /// <summary>
    /// Gets or sets the password.
    /// </summary>
    /// <value>The password.</value>
    string Password { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether this instance is authenticating.
    /// </summary>
    /// <value><c>true</c> if is authenticating; otherwise, <c>false</c>.</value>
    bool IsAuthenticating { get; set; }

    /// <summary>
    /// Reset the login prompt
    /// </summary>
    void Reset();
}
