using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;

namespace WinClient.Presentation.Controls;

/// <summary>
/// The password field of the registration forms: a PasswordBox (sealed) whose Password is a
/// bindable property, kept equal to the box both ways.
/// </summary>
public sealed class ValidationPasswordBox : UserControl
{
    public static readonly DependencyProperty PasswordProperty = DependencyProperty.Register(
        nameof(Password), typeof(string), typeof(ValidationPasswordBox),
        new PropertyMetadata(string.Empty, (d, e) => ((ValidationPasswordBox)d).OnPasswordChanged((string?)e.NewValue)));

    private readonly PasswordBox passwordBox = new();

    public ValidationPasswordBox()
    {
        Content = passwordBox;
        passwordBox.PasswordChanged += (_, _) => Password = passwordBox.Password;
    }

    public string Password
    {
        get => (string)GetValue(PasswordProperty);
        set => SetValue(PasswordProperty, value);
    }

    private void OnPasswordChanged(string? password)
    {
        if (passwordBox.Password != (password ?? string.Empty))
        {
            passwordBox.Password = password ?? string.Empty;
        }
    }
}
