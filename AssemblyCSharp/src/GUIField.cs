/*
 * One focused field is kept across all instances in a static, so focusing one field unfocuses the
 * previous one without notifying it. Edits are applied in Update from Unity's per-frame input
 * string. TextChanged fires by comparing the text with the last reported text, so a change that
 * returns to the old value between updates raises nothing. OnGUI handles clicks and draws the
 * background, the text or its placeholder, and a caret after the text.
 */
using System;
using UnityEngine;

namespace AssemblyCSharp
{
    /// <summary>
    /// An editable line of text over a background. A click focuses it; while focused, typed
    /// characters and Backspace edit it and Return ends editing. While it is empty it shows its
    /// empty text, a string key shown in the current language. In label mode it is shown but not
    /// edited.
    /// </summary>
    public class GUIField : GUIComponent
    {
        /// <summary>
        /// Shared by all fields; null when none is focused.
        /// </summary>
        static GUIField mFocusedField;

        string mText = string.Empty;
        /// <summary>
        /// The text as of the last TextChanged; Update compares against it.
        /// </summary>
        string mReportedText = string.Empty;
        GameFontInfo mFont;
        GUIStyle mStyle;
        bool mLabelMode;
        Color mCaretColor = Color.black;

        public event EventHandler TextChanged;
        public event EventHandler DoneEditing;
        public event EventHandler Focused;

        public GUIField(PrivotiaApplicationBase app, string name, GameFontInfo font)
            : base(name, app)
        {
            mFont = font;
            Alignment = TextAnchor.MiddleLeft;
        }

        public override string GUIType
        {
            get { return "Field"; }
        }

        /// <summary>
        /// A change, typed or set from code, raises TextChanged on the field's next update, once
        /// for all the changes made since the last one.
        /// </summary>
        public string Text
        {
            get { return mText; }
            // Null is stored as empty, so Text is never null.
            set { mText = value ?? string.Empty; }
        }

        public TextAnchor Alignment { get; set; }

        public string EmptyText { get; set; }

        public string BackgroundDrawableName { get; set; }

        public string ErrorBackgroundDrawableName { get; set; }

        /// <summary>
        /// With HasError set, the error background is drawn if one is named; otherwise the normal
        /// background stays.
        /// </summary>
        public bool HasError { get; set; }

        public bool IsFocused
        {
            get { return mFocusedField == this; }
        }

        /// <summary>
        /// True shows the text as a label that typing does not change.
        /// </summary>
        public void ToogleLabel(bool show)
        {
            // The field can still take focus in label mode; only typing and the caret are turned
            // off.
            mLabelMode = show;
        }

        public void SetCaretColor(Color color)
        {
            mCaretColor = color;
        }

        public void SetFontInfo(GameFontInfo info)
        {
            mFont = info;
            mStyle = null;
        }

        public void Focus()
        {
            // Focused is raised even when this field already had focus.
            mFocusedField = this;
            if (Focused != null)
            {
                Focused(this, EventArgs.Empty);
            }
        }

        public override bool ProccessEvent(EventType type)
        {
            // Only repaint and mouse-down events are accepted; keys are read from Input in Update
            // instead.
            return type == EventType.Repaint || type == EventType.MouseDown;
        }

        public override void OnLayout(Rect newPosition)
        {
            base.OnLayout(newPosition);
            mStyle = null;
        }

        protected override void Update()
        {
            base.Update();
            bool done = false;
            if (IsFocused && !mLabelMode && !string.IsNullOrEmpty(Input.inputString))
            {
                // Characters apply in order: "ab", Backspace, "c" typed into empty text gives
                // "ac".
                foreach (char c in Input.inputString)
                {
                    if (c == '\b')
                    {
                        // Backspace on empty text does nothing.
                        if (mText.Length > 0)
                        {
                            mText = mText.Substring(0, mText.Length - 1);
                        }
                    }
                    else if (c == '\n' || c == '\r')
                    {
                        // Return clears focus and stops the loop, so characters after it in the
                        // same frame are dropped.
                        mFocusedField = null;
                        done = true;
                        break;
                    }
                    else
                    {
                        mText += c;
                    }
                }
            }
            // This runs on every update, so text set from code is reported here too.
            if (mText != mReportedText)
            {
                mReportedText = mText;
                if (TextChanged != null)
                {
                    TextChanged(this, EventArgs.Empty);
                }
            }
            // DoneEditing fires after TextChanged, so its handlers see the final text.
            if (done && DoneEditing != null)
            {
                DoneEditing(this, EventArgs.Empty);
            }
        }

        protected override void OnGUI()
        {
            if (Event.current.type == EventType.MouseDown)
            {
                // A click outside clears focus only when this field holds it, so a field that was
                // not focused leaves another field's focus alone.
                if (Position.Contains(Event.current.mousePosition))
                {
                    Focus();
                }
                else if (IsFocused)
                {
                    mFocusedField = null;
                }
                // A mouse-down draws nothing.
                return;
            }
            var background = HasError && ErrorBackgroundDrawableName != null ? ErrorBackgroundDrawableName : BackgroundDrawableName;
            if (background != null)
            {
                Game.ResourceManager.GetHorizontalStrechDrawable(background, Position, 0.45f, false).Draw(Position);
            }
            if (mStyle == null)
            {
                mStyle = Game.ResourceManager.GetLabelFont(mFont.FontName, mFont.Size);
            }
            mStyle.alignment = Alignment;
            var text = mText;
            mStyle.normal.textColor = mFont.color;
            // The placeholder shows only while the field is empty and unfocused, in the font's
            // selected color.
            if (text.Length == 0 && EmptyText != null && !IsFocused)
            {
                text = Game.ResourceManager.InternalGetStringResource(EmptyText);
                mStyle.normal.textColor = mFont.selectedColor;
            }
            GLRenderer.Label(Position, text, mStyle);
            if (IsFocused && !mLabelMode)
            {
                // The caret is a bar 2 pixels wide and one font size tall, at the right end of the
                // text's underline rect, with its bottom on the underline's top.
                var caret = GameCommon.GetUnderlinePosition(mText, mStyle, Alignment, Position);
                var color = GUI.color;
                // GUI.color is restored afterwards so later drawing is not tinted.
                GUI.color = mCaretColor;
                Game.ResourceManager.GetDrawable(Game.Resources.SolidTexture.Name).Draw(new Rect(caret.xMax, caret.y - mStyle.fontSize, 2, mStyle.fontSize));
                GUI.color = color;
            }
        }
    }
}
