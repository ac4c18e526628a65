using System;
using System.Threading;

namespace SmartStart.Util
{
    /// <summary>
    /// Raises ActiveEvent on a background thread once Delay milliseconds have passed after Start.
    /// </summary>
    public class WaitingThread
    {
        private int _delay;

        public event EventHandler ActiveEvent;

        public int Delay
        {
            get { return _delay; }
            set { _delay = value; }
        }

        public void Start()
        {
            Thread thread = new Thread(delegate()
            {
                Thread.Sleep(_delay);
                if (ActiveEvent != null)
                {
                    ActiveEvent(this, EventArgs.Empty);
                }
            });
            thread.IsBackground = true;
            thread.Start();
        }
    }
}
