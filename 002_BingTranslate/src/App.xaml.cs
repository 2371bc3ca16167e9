/*
 * Minimal WPF application class with an empty constructor.
 */
using System.Windows;

namespace Bing.Translate {
    public partial class App : Application {
        public App()
        {
        }
    }
}
