using System;
using System.Threading;
using System.Windows.Forms;

namespace TelveDex
{
    /// <summary>
    /// Shows SplashScreenForm on its own thread while the main form loads. ShowSplashScreen is
    /// the thread's start method; UpdateStatusText and CloseSplashScreen are called from the main
    /// thread, and may come before the splash thread has shown its form. CloseSplashScreen waits
    /// until the splash thread is done, so that only the main thread draws from then on.
    /// </summary>
    static class SplashScreen
    {
        private static object sync = new object();
        private static SplashScreenForm form;
        private static bool shown;
        private static bool closeRequested;
        private static string statusText = "";
        private static ManualResetEvent finished = new ManualResetEvent(false);

        public static void ShowSplashScreen()
        {
            SplashScreenForm splash = new SplashScreenForm();

            lock (sync)
            {
                // Loading finished before this thread got to run, so there is nothing to show.
                if (closeRequested)
                {
                    closeRequested = false;
                    finished.Set();
                    return;
                } // if (closeRequested)

                finished.Reset();
                form = splash;
                splash.StatusText = statusText;
            } // lock (sync)

            splash.Shown += new EventHandler(splash_Shown);
            Application.Run(splash);

            lock (sync)
            {
                if (form == splash)
                {
                    form = null;
                    shown = false;
                    closeRequested = false;
                } // if (form == splash)
            } // lock (sync)

            finished.Set();
        }

        private static void splash_Shown(object sender, EventArgs e)
        {
            lock (sync)
            {
                shown = true;

                if (closeRequested)
                {
                    form.BeginInvoke(new MethodInvoker(form.Close));
                } // if (closeRequested)
            } // lock (sync)
        }

        public static void UpdateStatusText(string text)
        {
            lock (sync)
            {
                statusText = text;

                if (shown)
                {
                    SplashScreenForm splash = form;
                    splash.BeginInvoke(new MethodInvoker(delegate { splash.StatusText = text; }));
                } // if (shown)
            } // lock (sync)
        }

        public static void CloseSplashScreen()
        {
            lock (sync)
            {
                closeRequested = true;

                if (shown)
                {
                    form.BeginInvoke(new MethodInvoker(form.Close));
                } // if (shown)
            } // lock (sync)

            finished.WaitOne(10000);
        }
    }
}
