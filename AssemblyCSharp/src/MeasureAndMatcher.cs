/*
 * Lays out a row of items left to right within one rectangle's top edge and height. Each item's
 * width comes from its own MeasureWidth at the row height. Neighbouring items are separated by a
 * gap passed through the app's ResourceManager.AdjustDimention first.
 */
using UnityEngine;

namespace AssemblyCSharp {
    public class MeasureAndMatcher {
        private readonly PrivotiaApplicationBase mApp;

        public MeasureAndMatcher(PrivotiaApplicationBase app) {
            mApp = app;
        }

        public Rect[] Result { get; private set; }

        /// <summary>
        /// A null array returns false and keeps the previous Result, while an empty array gives an
        /// empty Result. For example, x 10, widths 20 and 30 and an adjusted gap of 5 place the
        /// rects at x 10 and x 35. position.width is never read, so the row can run past it.
        /// </summary>
        public bool Match(Rect position, IWidthMeasurable[] measureables, float space) {
            if (measureables == null) {
                return false;
            }

            Result = new Rect[measureables.Length];
            space = mApp.ResourceManager.AdjustDimention(space);

            for (int i = 0; i < measureables.Length; i++) {
                float x = position.x;

                if (i > 0) {
                    x = Result[i - 1].xMax;
                }

                Result[i] = new Rect(x + (i > 0 ? space : 0),
                    position.y, measureables[i].MeasureWidth(position.height), position.height);
            }

            return true;
        }
    }
}
