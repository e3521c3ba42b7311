/*
 * Headless UI tests that show the main window and check its buttons, images, texts and full-screen
 * state, then follow the cursor through load, mouse movement and idle time using a timed
 * dispatcher pump.
 */
using Avalonia;
using Avalonia.Controls;
using Avalonia.Controls.Primitives;
using Avalonia.Headless;
using Avalonia.Headless.XUnit;
using Avalonia.Markup.Xaml.Templates;
using Avalonia.Threading;
using Avalonia.VisualTree;
using Selrarex.Ava.UI.Views;
using System;
using System.Linq;
using Xunit;

namespace Selrarex.Ava.UI.Tests;

public class MainWindowTests
{
    [AvaloniaFact]
    public void Home_window_draws_readings_figures_and_login_panel()
    {
        var window = new MainWindow();
        window.Show();

        var buttons = window.GetVisualDescendants().OfType<Button>().ToList();
        Assert.Equal(2, buttons.Count);
        // Checks the exact template type on both buttons and the window itself, so a template of
        // any other type fails.
        Assert.All(buttons.Append<TemplatedControl>(window), control => Assert.IsType<ControlTemplate>(control.Template));
        var texts = window.GetVisualDescendants().OfType<TextBlock>().Select(t => t.Text).ToList();
        foreach (var text in new[] { "5.28", "-190mm", "-120mm", "-193.52℃", "23.658℃", "20.48℃",
                     "1368", "2500", "54.7%", "8.5L/D", "28.56℃", "无桶", "欢迎使用", "账户登录", "人脸登录" })
        {
            Assert.Contains(text, texts);
        }
        var images = window.GetVisualDescendants().OfType<Image>().ToList();
        Assert.Equal(16, images.Count);
        Assert.All(images, image => Assert.NotNull(image.Source));
        Assert.Equal(WindowState.FullScreen, window.WindowState);
    }

    [AvaloniaFact]
    public void Cursor_hides_on_load_shows_on_move_and_hides_after_two_idle_seconds()
    {
        var window = new MainWindow();
        window.Show();
        // Runs queued dispatcher jobs so load-time handlers have finished before the cursor is
        // read.
        Dispatcher.UIThread.RunJobs();
        Assert.Equal("None", window.Cursor?.ToString());

        window.MouseMove(new Point(100, 100));
        Assert.Equal("Arrow", window.Cursor?.ToString());

        RunDispatcher(TimeSpan.FromSeconds(1.5));
        Assert.Equal("Arrow", window.Cursor?.ToString());
        // By now 2.5 idle seconds have passed in total, so the cursor must be hidden, while 1.5
        // seconds was not enough.
        RunDispatcher(TimeSpan.FromSeconds(1));
        Assert.Equal("None", window.Cursor?.ToString());
    }

    /// <summary>
    /// Pumps a nested dispatcher frame until a one-shot timer ends it after the given span, so the
    /// window's own timers can fire in the meantime.
    /// </summary>
    private static void RunDispatcher(TimeSpan time)
    {
        var frame = new DispatcherFrame();
        DispatcherTimer.RunOnce(() => frame.Continue = false, time);
        Dispatcher.UIThread.PushFrame(frame);
    }
}
