/*
 * Calls back once after the given seconds on a pool thread, then every interval seconds unless
 * the interval is NaN. Dispose cancels what has not fired yet.
 */
using System;

namespace WebProtocol {
    public class Timer : IDisposable {
        System.Threading.Timer timer;

        public Timer( float seconds, float interval, Action onTimer ) {
            timer = new System.Threading.Timer( state => onTimer(), null,
                TimeSpan.FromSeconds( seconds ),
                float.IsNaN( interval ) ? System.Threading.Timeout.InfiniteTimeSpan : TimeSpan.FromSeconds( interval ) );
        }

        public void Dispose() {
            timer.Dispose();
        }
    }
}
