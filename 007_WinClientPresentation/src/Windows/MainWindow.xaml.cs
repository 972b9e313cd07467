/*
 * Builds the main window from markup, gives it an icon file shipped with the app, and clears its
 * content.
 */
using System;
using System.IO;
using Microsoft.UI.Xaml;

namespace WinClient.Presentation.Windows;

public sealed partial class MainWindow
{
    public MainWindow()
    {
        InitializeComponent();

        // Resolving against AppContext.BaseDirectory keeps the icon path independent of the
        // working directory.
        AppWindow.SetIcon(Path.Combine(AppContext.BaseDirectory!, "WinClient.Presentation/Assets/quabelix.ico"));

        Content = null;
    }
}
