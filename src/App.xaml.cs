using System.Windows;

namespace BiosSettings
{
    public partial class App : Application
    {
        /// <summary>
        /// Shown at startup and closed by MainWindow once it has loaded.
        /// </summary>
        public SplashScreen AppSplashScreen { get; private set; }

        private void Application_Startup(object sender, StartupEventArgs e)
        {
            AppSplashScreen = new SplashScreen("Resources/SplashScreen.png");
            AppSplashScreen.Show(false);
        }
    }
}
