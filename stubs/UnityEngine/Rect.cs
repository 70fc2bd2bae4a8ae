// Stands in for the game engine's API: a rectangle, origin top left in GUI space.

namespace UnityEngine
{
    public struct Rect
    {
        private float mX;
        private float mY;
        private float mWidth;
        private float mHeight;

        public Rect(float x, float y, float width, float height)
        {
            mX = x;
            mY = y;
            mWidth = width;
            mHeight = height;
        }

        public float x
        {
            get { return mX; }
            set { mX = value; }
        }

        public float y
        {
            get { return mY; }
            set { mY = value; }
        }

        public float width
        {
            get { return mWidth; }
            set { mWidth = value; }
        }

        public float height
        {
            get { return mHeight; }
            set { mHeight = value; }
        }

        // Setting a min edge keeps the max edge where it is.
        public float xMin
        {
            get { return mX; }
            set
            {
                float max = xMax;
                mX = value;
                mWidth = max - mX;
            }
        }

        public float xMax
        {
            get { return mX + mWidth; }
            set { mWidth = value - mX; }
        }

        public float yMin
        {
            get { return mY; }
            set
            {
                float max = yMax;
                mY = value;
                mHeight = max - mY;
            }
        }

        public float yMax
        {
            get { return mY + mHeight; }
            set { mHeight = value - mY; }
        }

        public Vector2 center
        {
            get { return new Vector2(mX + mWidth / 2f, mY + mHeight / 2f); }
            set
            {
                mX = value.x - mWidth / 2f;
                mY = value.y - mHeight / 2f;
            }
        }

        public bool Contains(Vector2 point)
        {
            return point.x >= xMin && point.x < xMax && point.y >= yMin && point.y < yMax;
        }
    }
}
