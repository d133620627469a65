/*
 * Simulates a staged loading job on a background thread and reports it through the Progress event.
 * Each stage sends a message and a percent after a timed pause, and only the final "Done!" stage
 * at 100 passes a result object. Handlers run on that worker thread, not on the caller's thread.
 */
using System;
using System.Threading;
using System.Windows.Forms;

namespace NORRARIO
{
    public class Calculate
    {
        public delegate void ProgressDelegate(string message, int percent, object results);
        private Thread opThread;

        public event ProgressDelegate Progress;

        public void Start()
        {
            // Only the first Start launches the worker; the field is never cleared, so later calls
            // do nothing.
            if (opThread == null)
            {
                opThread = new Thread(StartOpration);
                opThread.Start();
            }
        }

        private void StartOpration()
        {
            UpdateProgress("Initializing...", 0, null);
            Thread.Sleep(1000);
            UpdateProgress("Loading Map...", 25, null);
            Thread.Sleep(1500);
            UpdateProgress("Loading Sprites...", 50, null);
            Thread.Sleep(1200);
            UpdateProgress("Loading Sound Effects...", 75, null);
            Thread.Sleep(1700);
            UpdateProgress("Loading Music...", 85, null);
            Thread.Sleep(1100);
            UpdateProgress("Done!", 100, "Natije Akhare Kar!");
        }

        private void UpdateProgress(string message, int percent, object reslts)
        {
            if (Progress != null)
                Progress(message, percent, reslts);
        }

        private void SayFinished(string message, int percent)
        {
            if (Progress != null)
                Progress(message, percent, null);
        }
    }
}
