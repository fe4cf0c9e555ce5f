using System;
using System.Diagnostics;
using System.Resources;
using System.Windows;
using System.Windows.Markup;
using System.Windows.Navigation;
using Microsoft.Phone.Controls;
using Microsoft.Phone.Marketplace;
using Microsoft.Phone.Shell;
using CityInfo.Content;
using CityInfo.ViewModels;

namespace CityInfo
{
    public partial class App : Application
    {
        #region ViewModel Singleton
        /// <summary>
        /// Created on first access and then shared by every page for the rest of the process;
        /// nothing ever resets it, so the selected place and its data live here between pages.
        /// </summary>
        private static BuscaViewModel buscaViewModel = null;
        public static BuscaViewModel BuscaViewModel
        {
            get
            {
                if (buscaViewModel == null)
                {
                    buscaViewModel = new BuscaViewModel();
                }
                return buscaViewModel;
            }
        }

        /// <summary>
        /// Same lazy pattern as BuscaViewModel. MainPage binds to this instance, so replacing it
        /// would leave the page bound to the old one.
        /// </summary>
        private static LocalViewModel localViewModel = null;
        public static LocalViewModel LocalViewModel
        {
            get
            {
                if (localViewModel == null)
                {
                    localViewModel = new LocalViewModel();
                }
                return localViewModel;
            }
        }
        #endregion
        
        public PhoneApplicationFrame RootFrame { get; private set; }
        public App()
        {
            UnhandledException += new EventHandler<ApplicationUnhandledExceptionEventArgs>(Application_UnhandledException);
            InitializeComponent();
            InitializePhoneApplication();

            // These settings are applied only when a debugger is attached, so release runs keep
            // the normal frame rate display and idle timeout.
            if (Debugger.IsAttached)
            {
                Application.Current.Host.Settings.EnableFrameRateCounter = true;//Display the current framerate counter.
                PhoneApplicationService.Current.UserIdleDetectionMode = IdleDetectionMode.Disabled; // Disable user idle detection
            }
        }

        // Code to execute when the application is launching (eg, from Start)
        // This code will not execute when the application is reactivated
        private void Application_Launching(object sender, LaunchingEventArgs e)
        {
        }

        // Code to execute when the application is activated (brought to foreground)
        // This code will not execute when the application is first launched
        private void Application_Activated(object sender, ActivatedEventArgs e)
        {
        }

        // Code to execute when the application is deactivated (sent to background)
        // This code will not execute when the application is closing
        private void Application_Deactivated(object sender, DeactivatedEventArgs e)
        {
        }

        // Code to execute when the application is closing (eg, user hit Back)
        // This code will not execute when the application is deactivated
        private void Application_Closing(object sender, ClosingEventArgs e)
        {
        }

        // Code to execute if a navigation fails
        private void RootFrame_NavigationFailed(object sender, NavigationFailedEventArgs e)
        {
            if (Debugger.IsAttached)
            {
                Debugger.Break();
            }
        }

        // Code to execute on Unhandled Exceptions
        private void Application_UnhandledException(object sender, ApplicationUnhandledExceptionEventArgs e)
        {
            if (Debugger.IsAttached)
            {
                // An unhandled exception has occurred; break into the debugger
                Debugger.Break();
            }
        }

        private void InitializePhoneApplication()
        {
            // Guard so the frame and its event handlers are created only once.
            if (phoneApplicationInitialized)
                return;

            RootFrame = new PhoneApplicationFrame();
            // RootVisual is not set here but in the first Navigated callback, so nothing replaces
            // the current visual until the first page has loaded.
            RootFrame.Navigated += CompleteInitializePhoneApplication;
            RootFrame.NavigationFailed += RootFrame_NavigationFailed;
            phoneApplicationInitialized = true;
        }

        // Do not add any additional code to this method
        private void CompleteInitializePhoneApplication(object sender, NavigationEventArgs e)
        {
            if (RootVisual != RootFrame)
                RootVisual = RootFrame;
            // Unsubscribing makes this run only for the first navigation; later navigations keep
            // the same root.
            RootFrame.Navigated -= CompleteInitializePhoneApplication;
        }

        private bool phoneApplicationInitialized = false;
    }
}
