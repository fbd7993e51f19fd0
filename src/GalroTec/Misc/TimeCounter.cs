using System;

namespace GalroTec.Misc
{
    /// <summary>
    /// Just a ordinary time counter, the accuracy is not in milisecend.
    /// </summary>
    public class TimeCounter
    {
        private DateTime _startTime;

        /// <summary>
        /// Initialize a instance of this object and start the timer
        /// </summary>
        public TimeCounter()
        {
            Start();
        }

        /// <summary>
        /// Restart the timer
        /// </summary>
        public void Start()
        {
            this._startTime = DateTime.Now;
        }

        /// <summary>
        /// Elasped time
        /// </summary>
        public DateTime TimeElasped
        {
            // The elapsed span is added to DateTime's zero value, so read only the day and time
            // parts. For example, 25 hours elapsed reads as day 2, 01:00. The value follows
            // DateTime.Now, so clock changes shift it.
            get { return new DateTime() + (DateTime.Now - _startTime); }
        }
    }
}
