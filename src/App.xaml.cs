using System.Windows;

namespace CorsairEffectsEngine
{
    /// <summary>
    /// The program's start: App.xaml opens MainWindow, which loads the options and starts the
    /// engine thread.
    /// </summary>
    public partial class App : Application
    {
    }
}
