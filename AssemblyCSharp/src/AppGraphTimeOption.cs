namespace SharedCode
{
    /// <summary>
    /// One time span a graph can show: its caption, its length in milliseconds and the unit of its
    /// points.
    /// </summary>
    public class AppGraphTimeOption
    {
        private string mCaption;
        private long mDurationMs;
        private string mUnit;

        public AppGraphTimeOption(string caption, long durationMs, string unit)
        {
            mCaption = caption;
            mDurationMs = durationMs;
            mUnit = unit;
        }

        public string Caption
        {
            get { return mCaption; }
        }

        public long DurationMs
        {
            get { return mDurationMs; }
        }

        public string Unit
        {
            get { return mUnit; }
        }
    }
}
