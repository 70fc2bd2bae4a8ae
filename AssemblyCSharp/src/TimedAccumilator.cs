using UnityEngine;

namespace AssemblyCSharp
{
    /// <summary>
    /// Adds up frame time and reports once each time the period, in seconds, has gone by.
    /// </summary>
    public class TimedAccumilator
    {
        float mPeriod;
        float mElapsed;

        public TimedAccumilator(float period)
        {
            mPeriod = period;
        }

        public bool Update()
        {
            mElapsed += Time.deltaTime;
            if (mElapsed < mPeriod)
            {
                return false;
            }
            mElapsed -= mPeriod;
            return true;
        }
    }
}
