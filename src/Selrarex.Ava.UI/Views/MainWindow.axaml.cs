/*
 * Hides the mouse cursor over the window once it loads, and again after two seconds without
 * pointer movement; each move shows the arrow cursor and restarts the shared timer.
 */
using Avalonia.Controls;
using Avalonia.Input;
using Avalonia.Threading;
using System;

namespace Selrarex.Ava.UI.Views;

public partial class MainWindow : Window
{
    private DispatcherTimer _hideMouseTimer;

    public MainWindow()
    {
        InitializeComponent();
        Loaded += MainWindow_Loaded;

        _hideMouseTimer = new DispatcherTimer { Interval = TimeSpan.FromSeconds(2) };
        _hideMouseTimer.Tick += (sender, e) => HideMouse();

        PointerMoved += OnPointerMoved;
    }

    private void MainWindow_Loaded(object sender, Avalonia.Interactivity.RoutedEventArgs e)
    {
        Cursor = new Cursor(StandardCursorType.None);
    }

    private void OnPointerMoved(object sender, PointerEventArgs e)
    {
        Cursor = new Cursor(StandardCursorType.Arrow);

        // Stopping before starting restarts the countdown, so the cursor hides two seconds after
        // the last move rather than the first.
        _hideMouseTimer.Stop();
        _hideMouseTimer.Start();
    }

    private void HideMouse()
    {
        Cursor = new Cursor(StandardCursorType.None);
    }
}
