/*
 * Registers a headless App setup for the whole test assembly, so Avalonia tests run without a real
 * display.
 */
using Avalonia;
using Avalonia.Headless;

[assembly: AvaloniaTestApplication(typeof(Selrarex.Ava.UI.Tests.TestAppBuilder))]

namespace Selrarex.Ava.UI.Tests;

public class TestAppBuilder
{
    public static AppBuilder BuildAvaloniaApp() => AppBuilder.Configure<App>()
        .UseHeadless(new AvaloniaHeadlessPlatformOptions());
}
