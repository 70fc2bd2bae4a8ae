/*
 * Draws the button's sprite and then its caption, building the drawable and the text style lazily
 * and caching both. The caches are dropped when the sprite name, text, font or layout changes, so
 * a new size or font takes effect on the next Draw. The caption color follows MouseHover from the
 * base class.
 */
using UnityEngine;

namespace AssemblyCSharp
{
    /// <summary>
    /// A button drawn as a sprite with an optional text over it.
    /// </summary>
    public class GUIButton : GUIButtonBase
    {
        string mDrawableName;
        IGameDrawable mDrawable;
        GameFontInfo mFont;
        GUIStyle mStyle;

        public GUIButton(PrivotiaApplicationBase app, string name)
            : this(app, name, null)
        {
        }

        public GUIButton(PrivotiaApplicationBase app, string name, string drawableName)
            : base(app, name)
        {
            mDrawableName = drawableName;
        }

        public string DrawableName
        {
            get { return mDrawableName; }
            set
            {
                mDrawableName = value;
                mDrawable = null;
            }
        }

        /// <summary>
        /// Sets the text and the font it is drawn in.
        /// </summary>
        public void SetText(string text, GameFontInfo font)
        {
            Text = text;
            mFont = font;
            // Clearing the style makes Draw fetch one for the new font.
            mStyle = null;
        }

        public override void OnLayout(Rect newPosition)
        {
            base.OnLayout(newPosition);
            mDrawable = null;
            mStyle = null;
        }

        public override void Draw()
        {
            if (mDrawable == null)
            {
                // The stretch setting comes from the base button; a null result is retried on
                // every Draw, and the text still draws without a sprite.
                mDrawable = tryGetDrawable(mDrawableName, HorizontalStretch);
            }
            if (mDrawable != null)
            {
                mDrawable.Draw(Position);
            }
            if (Text != null && mFont != null)
            {
                if (mStyle == null)
                {
                    mStyle = Game.ResourceManager.GetLabelFont(mFont.FontName, mFont.Size);
                }
                // The color is set on every draw, because hover can change between frames while
                // the style stays cached.
                mStyle.normal.textColor = MouseHover ? mFont.selectedColor : mFont.color;
                GLRenderer.Label(Position, Text, mStyle);
            }
        }
    }
}
