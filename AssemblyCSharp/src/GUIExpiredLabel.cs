/*
 * Panel with no background sprite holding two left-aligned labels, one for a rate and one for a
 * time stamp.
 */
using UnityEngine;

namespace AssemblyCSharp
{
    public class GUIExpiredLabel : GUIBackgroundLayoutPanel
    {

        public GUIExpiredLabel(PrivotiaApplicationBase app, string name)
            : base(app, name, AppLayoutNames.Unity_Time_Stamp_Rate_Expired_Position, null, true, true)
        {
            AddChild(mRate = new GUILabel(app, AppLayoutNames.Unity_Rate, string.Empty, app.Resources.AlignedComponentFont));
            AddChild(mTimeStamp = new GUILabel(app, AppLayoutNames.Unity_Time_Stamp, string.Empty, app.Resources.AlignedComponentFont));
            mRate.Alignment = TextAnchor.MiddleLeft;
            mTimeStamp.Alignment = TextAnchor.MiddleLeft;
        }

        private GUILabel mRate;
        private GUILabel mTimeStamp;

        /// <summary>
        /// Shows the given strings as they are.
        /// </summary>
        public void Set(string rate , string timeStamp)
        {
            mRate.Text = rate;
            mTimeStamp.Text = timeStamp;
        }

        /// <summary>
        /// Takes resource terms instead and lets each label resolve them.
        /// </summary>
        public void SetTerm(string rate, string timeStamp)
        {
            mRate.SetResourceText(rate);
            mTimeStamp.SetResourceText(timeStamp);
        }
    }
}
