/*
 * Renders a single line or block of text in one of two modes: styled text through
 * GLRenderer.Label, or a run of digit images chosen character by character after SetAsNumbers.
 * Property setters only set mModified. The next OnGUI then calls UpdateStyle, which rebuilds the
 * GUIStyle, background and digit drawables, and finally runs DoWidthWrap to compute
 * mFinalBackPosition (the outer rectangle) and mFinalPosition (the text rectangle). Text can come
 * from a language resource link that pushes updates through LinkChanged, or be set directly, which
 * detaches the link. A GUILabelCounter, when set, rewrites the text on every Update until it ends.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using System.Text;
using System.Linq;


namespace AssemblyCSharp {
	public class GUILabel : GUIComponent, IGUIStyleable, IWidthMeasurable {
		private Rect mUnderlineRect;
		private IGameDrawable mUnderline;
		private string mUnderlineDrawableName;
		private IGameDrawable mBackground;
		private Rect mFinalPosition;
		private Rect mFinalBackPosition;
		private GameFontInfo mFontInfo;
        
        /// <summary>
        /// Static flag that is never read here; LinkChanged reads
        /// PrivotiaApplicationBase.ClearAllTermsSettings instead.
        /// </summary>
        public static bool ClearAllTerms = true;


        public GUILabel(PrivotiaApplicationBase game, string name, string text, GameFontInfo info)
			: this(game,name,text,info.FontName,info) 
		{
			// Only this constructor keeps the GameFontInfo, and the selected-colour swap in OnGUI
			// needs it.
			mFontInfo = info;
		}

		public GUILabel(PrivotiaApplicationBase game, string name, string text, string fontName, GameFontInfo info)
			: this(game, name, text, fontName, info.Size, info.color) {
		}

		private TextAnchor mAlignment = TextAnchor.MiddleCenter;
		private TextAnchor mLayoutAlignment = TextAnchor.MiddleCenter;
		private Color mBackColor = new Color (0, 0, 0, 0);

		public GUILabel(PrivotiaApplicationBase game, string name, string text, string fontName, int fontSize,
		                Color color) : base(name, game) {
			// The background defaults to a solid texture, but mBackColor starts with alpha 0, so
			// nothing is drawn until BackgroundColor is given an alpha above 0.1.
			TruncateAmount = 10;
			mBackgroundDrawableName = game.Resources.SolidTexture.Name;
			mFontName = fontName;
			mFontSize = fontSize;
			mText = text;
			mColor = color;
		}

		public override string GUIType {
            get { return "Label"; }
		}

		private string mText;
		private string mFontName;
		private int mFontSize;
		protected GUIStyle mStyle;
		private TextAnchor mInnerAlignment;
		private Color mColor;
		private bool mWidthWrap;
		private bool mHeightWrap;
        private bool mTruncated = false;

        public bool Truncate { get; set; }
        public int TruncateAmount { get; set; }



		private IGameLanguageResourceLink __mLink;
		/// <summary>
		/// Changing the link moves the Changed subscription from the old link to the new one.
		/// LinkChanged runs first, so the label shows the new link's text at once. Setting null
		/// only unsubscribes and leaves the current text as it is.
		/// </summary>
		private IGameLanguageResourceLink mLink {
			get{
				return __mLink;
			} 
			set{
				if (__mLink != null){
					__mLink.Changed -= LinkChanged;
				}
				__mLink = value;
				if (__mLink != null){
					LinkChanged ();
					__mLink.Changed += LinkChanged;
				}
			}
		}

		private void LinkChanged ( )
        {
            // When the application-wide setting is on, every linked label shows empty text instead
            // of its resource string.
            if (PrivotiaApplicationBase.ClearAllTermsSettings) {
                InnerSetText(string.Empty);
            }
            else {

                var text = mLink.Data;
                
                InnerSetText(text);
            }
		}

		protected override void OnGUI () {
			// Style work is deferred to the next draw, so several setter calls cost only one
			// rebuild.
			if (mModified) {
				UpdateStyle ();
			}
			Color c;
			c = GUI.color;

			// The background is tinted by multiplying with the current GUI colour. The colour is
			// restored afterwards so that later drawing is not tinted.
			if (mBackColor.a > 0.1f) {
				GUI.color = mBackColor * GUI.color;
				if (mBackground != null) {
					mBackground.Draw (mFinalBackPosition);
				}
				GUI.color = c;
			}
			if (mNumbers != null) {
				this.DrawNumbers ();
			} else {

				// While selected, the selected colour from the font info is used for this draw
				// only, and mColor is put back afterwards.
				if(Selected && mFontInfo != null ){
					mStyle.normal.textColor = mFontInfo.selectedColor;
				}

                if (mLayoutConfiguration != null) {
                    // The inner alignment applies only while drawing. mStyle.alignment is then
                    // restored, because DoWidthWrap reads it to decide which edge stays fixed.
                    mStyle.alignment = mInnerAlignment;
                    GLRenderer.Label(mFinalPosition, mText, mStyle);
                    mStyle.alignment = mAlignment;
                }
                else {
                    GLRenderer.Label(mFinalPosition, mText, mStyle);
                }

				if(Selected && mFontInfo != null){
					mStyle.normal.textColor = mColor;
				}
			}

			if (mUnderline != null) {
				Color originalColor = GUI.color;
				// The underline is drawn in the text colour, not the background tint.
				GUI.color = this.mColor;
				mUnderline.Draw (mUnderlineRect);
				GUI.color = originalColor;
			}
		}

        public bool Selected { get; set; }

        public bool ToUpper { get; set; }

		/// <summary>
		/// Digit images are laid out left to right at the text height.
		/// </summary>
		private void DrawNumbers () {
			float height = this.mTextSize.y;
			// Alignment offsets the start position; for example, a 200-wide rect with 80 of digits
			// centred starts at x + 60. mTextSize must already have been filled in by getSize.
			float x = mFinalPosition.x;
			TextAnchor textAnchor = (this.mLayoutConfiguration != null) ? this.mInnerAlignment : this.mStyle.alignment;
			if (textAnchor == TextAnchor.MiddleCenter) {
				x += (this.mFinalPosition.width - this.mTextSize.x) * 0.5f;
			} else if (textAnchor == TextAnchor.MiddleRight) {
				x += this.mFinalPosition.width - this.mTextSize.x;
			}
			for (int i = 0; i < this.mText.Length; i++) {
				char c = this.mText [i];
				int index = this.charToNumberIndex (c);
				float width = GameCommon.GetWidthProportionalStrech (height, this.mNumberDrawables [index]);
				Rect position = new Rect (x, this.mFinalPosition.y, width, height);
				this.mNumberDrawables [index].Draw (position);
				x += width;
			}
		}

		public void SetAsNumbers (string[] numbers) {
			this.mNumbers = numbers;
			// The slots stay empty here and are filled in UpdateStyle.
			this.mNumberDrawables = new IGameDrawable[numbers.Length];
			RequestLayout ();
			getSize ();
		}
	
		public override void Collapse (float x, float y) {
			// The final rectangles are cached and not recomputed on a move, so they are shifted by
			// the same delta as Position.
			float dx = x - this.Position.x;
			float dy = y - this.Position.y;
			base.Collapse (x, y);
			this.mFinalBackPosition.x += dx;
			this.mFinalBackPosition.y += dy;
			this.mFinalPosition.x += dx;
			this.mFinalPosition.y += dy;
		}

		public void SetLayout(string name, bool mirror) {
			// Uses the current text alignment for both the layout alignment and the inner
			// alignment.
			this.SetLayout (name, mirror, this.mAlignment, this.mAlignment);
		}

		public override Rect ModifiedPosition {
			get {
				// Reports the outer rectangle after width wrapping, not the raw Position.
				return this.mFinalBackPosition;
			}
		}

		public void SetLayout(string name, bool mirror, TextAnchor layoutAlign, TextAnchor innerAlignment) {
			this.mInnerAlignment = innerAlignment;
			this.mLayoutAlignment = layoutAlign;
			this.mLayoutMirror = mirror;
			this.mLayoutConfiguration = Game.ResourceManager.GetLayoutByName (name);
			this.UpdateStyle ();
		}

		public float MinWrapWidth { get; set;}

		/// <summary>
		/// Measures by setting the text temporarily and then restoring it, keeping any resource
		/// link.
		/// </summary>
		public Vector2 MessureLayout (string text) {
			string oldText = this.Text;
			this.InnerSetText (text);
			Vector2 result = new Vector2 (this.ModifiedPosition.width, this.ModifiedPosition.height);
			this.InnerSetText (oldText);
			return result;
		}
	
		public float MessureHeight (string text, float width) {
			// The style is rebuilt first because measurement needs a current font and size.
			this.UpdateStyle ();
			return this.mStyle.CalcHeight (new GUIContent (text), width);
		}

		public virtual Vector2 MessureText (string text) {
			this.UpdateStyle ();
			return this.mStyle.CalcSize (new GUIContent (text));
		}

		/// <summary>
		/// In digit mode, returns the sum of each character image's width scaled to the given
		/// height.
		/// </summary>
		public float MeasureWidth (float height) {
			if (this.mNumberDrawables == null) {
				return this.MessureText (this.mText).x;
			}
			float width = 0f;
			for (int i = 0; i < this.mText.Length; i++) {
				width += GameCommon.GetWidthProportionalStrech (height, this.mNumberDrawables [this.charToNumberIndex (this.mText [i])]);
			}
			return width;
		}

		/// <summary>
		/// Maps '0' to '9' to indices 0 to 9, ',' to index 11, and every other character to index
		/// 10. The numbers array therefore has to be ordered that way.
		/// </summary>
		private int charToNumberIndex (char c) {
			int digit = c - '0';
			if (digit <= 9 && digit >= 0) {
				return digit;
			}
			if (c == ',') {
				return 11;
			}
			return 10;
		}

		/// <summary>
		/// Besides returning the size, this caches mTextSize, which DrawNumbers uses. In digit mode
		/// the height is the tallest adjusted glyph.
		/// </summary>
		private Vector2 getSize () {
			if (this.mNumberDrawables == null) {
				return this.mStyle.CalcSize (new GUIContent (this.mText));
			}
			float totalWidth = 0f;
			float maxHeight = 0f;
			for (int i = 0; i < this.mText.Length; i++) {
				char c = this.mText [i];
				int index = this.charToNumberIndex (c);
				float height = Game.ResourceManager.AdjustDimention (this.mNumberDrawables [index].Height);
				float widthProportionalStrech = GameCommon.GetWidthProportionalStrech (height, this.mNumberDrawables [index]);
				totalWidth += widthProportionalStrech;
				maxHeight = Math.Max (height, maxHeight);
			}
			return this.mTextSize = new Vector2 (totalWidth, maxHeight);
		}

		private void DoWidthWrap () {
			// Without width wrap, both rectangles start as Position.
			this.mFinalPosition = this.Position;
			float topPadding = 0f;
			float bottomPadding = 0f;
			float leftPadding = 0f;
			float rightPadding = 0f;
			if (this.mWidthWrap) {
				Vector2 size = this.getSize ();
				if (this.mLayoutConfiguration != null) {
					Rect configurationRect = this.mLayoutConfiguration.OriginalConfiguration.GetConfigurationRect ();
					Rect originalPosition = this.mLayoutConfiguration.GetOriginalPosition ("Label_Data");
					// Padding is the gap between the layout's overall rect and the original
					// "Label_Data" slot. For example, a configuration xMin of 0 and a slot xMin of
					// 12 give a left padding of 12 before device adjustment. Mirroring swaps the
					// left and right gaps.
					topPadding = Game.ResourceManager.AdjustWidthDimention ((int)(-configurationRect.yMin + originalPosition.yMin));
					bottomPadding = Game.ResourceManager.AdjustWidthDimention ((int)(configurationRect.yMax - originalPosition.yMax));
					if (this.mLayoutMirror) {
						rightPadding = Game.ResourceManager.AdjustWidthDimention ((int)(-configurationRect.xMin + originalPosition.xMin));
						leftPadding = Game.ResourceManager.AdjustWidthDimention ((int)(configurationRect.xMax - originalPosition.xMax));
					} else {
						leftPadding = Game.ResourceManager.AdjustWidthDimention ((int)(-configurationRect.xMin + originalPosition.xMin));
						rightPadding = Game.ResourceManager.AdjustWidthDimention ((int)(configurationRect.xMax - originalPosition.xMax));
					}
				}
				// Content width is raised to at least MinWrapWidth before the paddings are added.
				size.x = Math.Max (size.x, this.MinWrapWidth);
				size.x += leftPadding + rightPadding;
				float backgroundWidth = this.mBackground == null ? 0f : Game.ResourceManager.AdjustWidthDimention (this.mBackground.Width);
				size.y += topPadding + bottomPadding;
				// Sets a minimum width that keeps the background's aspect ratio. For example, a
				// 100x40 background at a height of 60 needs a width of at least 150, after
				// adjusting for the device. Without a background there is no minimum.
				backgroundWidth = this.mBackground == null ? 0f : size.y * (backgroundWidth / this.mBackground.Height);
				size.x = Math.Max (size.x, backgroundWidth);
				// Right alignments keep the right edge fixed, centre alignments keep the centre,
				// and the rest keep the left edge.
				if (this.mStyle.alignment == TextAnchor.MiddleRight ||
					this.mStyle.alignment == TextAnchor.UpperRight ||
					this.mStyle.alignment == TextAnchor.LowerRight) {
					float xMax = this.mFinalPosition.xMax;
					this.mFinalPosition.width = size.x;
					this.mFinalPosition.x = xMax - this.mFinalPosition.width;
				} else if (this.mStyle.alignment == TextAnchor.LowerCenter ||
				          this.mStyle.alignment == TextAnchor.MiddleCenter ||
				          this.mStyle.alignment == TextAnchor.UpperCenter) {
					Vector2 center = this.mFinalPosition.center;
					this.mFinalPosition.width = size.x;
					this.mFinalPosition.center = center;
				} else {
					float xMin = this.mFinalPosition.xMin;
					this.mFinalPosition.width = size.x;
					this.mFinalPosition.x = xMin;
				}
				this.mFinalPosition.height = size.y;
				// An UpperCenter layout alignment pins the top to Position. Anything else centres
				// vertically on Position.
				if (this.mLayoutAlignment == TextAnchor.UpperCenter) {
					this.mFinalPosition.y = this.Position.y;
				} else {
					this.mFinalPosition.center = new Vector2 (this.mFinalPosition.center.x, this.Position.center.y);
				}
			}
			mFinalBackPosition = mFinalPosition;
			if (this.mLayoutConfiguration != null) {
				if (this.mWidthWrap) {
					// When wrapping, the text sits inside the grown rectangle, inset by the same
					// paddings. Otherwise the text rectangle comes from the layout's "Label_Data"
					// slot.
					this.mFinalPosition = GameCommon.Inset (this.mFinalBackPosition, leftPadding, topPadding, rightPadding, bottomPadding);
				} else {
					this.mFinalPosition = this.mLayoutConfiguration.GetComponentPosition ("Label_Data", this.mFinalBackPosition,
						this.mMatcher, null, this.mLayoutMirror);
				}
			}
		}

		public float AdjustedFontSize {
			get {
				// Once a style exists, this reports the style's font size rather than the
				// requested FontSize.
				if (this.mStyle == null) {
					return this.FontSize;
				}
				return this.mStyle.fontSize;
			}
		}

		public bool HeightWrap {
			get {
				return this.mHeightWrap;
			}
			set {
				this.mHeightWrap = value;
				this.mModified = true;
			}
		}

		public bool WidthWrap {
			get {
				return this.mWidthWrap;
			}
			set {
				this.mWidthWrap = value;
				this.mModified = true;
			}
		}

		public int FontSize {
			get {
				return this.mFontSize;
			}
			set {
				this.mModified = true;
				this.mFontSize = value;
			}
		}

		private bool mModified;
		private bool mWordWrap;
		private string mBackgroundDrawableName;
		public string BackgroundDrawableName {
			get {
				return this.mBackgroundDrawableName;
			}
			set {
				this.mModified = true;
				this.mBackgroundDrawableName = value;
			}
		}

        /// <summary>
        /// Read only in UpdateStyle and not marked as a modification, so a change waits for the
        /// next style rebuild.
        /// </summary>
        public bool TextClip { get; set; }

		public Color TextColor {
			get {
				return this.mColor;
			}
			set {
				this.mModified = true;
				this.mColor = value;
			}
		}
		
		public bool WordWrap {
			get {
				return this.mWordWrap;
			}
			set {
				this.mModified = true;
				this.mWordWrap = value;
			}
		}

		public Color BackgroundColor {
			get {
				return this.mBackColor;
			}
			set {
				this.mModified = true;
				this.mBackColor = value;
			}
		}
		
		public string FontName {
			get {
				return this.mFontName;
			}
			set {
				this.mModified = true;
				mFontName = value;
			}
		}

		public TextAnchor Alignment {
			get {
				return this.mAlignment;
			}
			set {
				this.mModified = true;
				this.mAlignment = value;
			}
		}

        /// <summary>
        /// Applies the font info immediately through UpdateStyle instead of waiting for the next
        /// draw.
        /// </summary>
        public void SetFontInfo(GameFontInfo info) {
            mFontName = info.FontName;
            mFontSize = info.Size;
            mColor = info.color;
            mFontInfo = info;
            UpdateStyle();
        }

		public void MakeUnderlined () {
			mUnderlineDrawableName = Game.Resources.SpriteSheetCommon.Unity_Underline.Name;
			// The underline drawable is loaded in OnLayout, so a layout pass is requested here.
			RequestLayout();
		}

		public override void OnLayout (Rect newPosition) {
			this.UpdateStyle ();
			if (mUnderlineDrawableName != null) {
				mUnderline = Game.ResourceManager.GetDrawable(mUnderlineDrawableName,Position);
				// The underline rect is computed from the text at layout time, so it follows the
				// text only up to the next layout.
				this.mUnderlineRect = GameCommon.GetUnderlinePosition (this.Text,mStyle, this.mAlignment, newPosition);
			}
		}

		public void SetResourceText (string identifier) {
			this.mLink = Game.ResourceManager.GetStringResource(identifier);
		}

		public void SetResourceText (string identifier, params object[] args) {
			mLink = Game.ResourceManager.FormatStringResource (identifier, args);
		}

		public void SetResourceText (string identifier, params GUITextSpan[] args) {
			mLink = Game.ResourceManager.RTFFormatStringResource(identifier, args);
		}

		/// <summary>
		/// The builder is pre-sized to the sum of the spans' RTF sizes. Assigning Text afterwards
		/// detaches any resource link.
		/// </summary>
		public void SetRichText (params GUITextSpan[] text) {
			int size = 0;
			foreach (GUITextSpan span in text) {
				size += span.GetRtfSize ();
			}
			StringBuilder stringBuilder = new StringBuilder (size);
			foreach (GUITextSpan span in text) {
				span.WriteRtf (stringBuilder, Game.ResourceManager);
			}
			Text = stringBuilder.ToString ();
		}

        protected virtual void UpdateStyle()
        {
            // Cleared first, so setters called while the style is being rebuilt mark it dirty
            // again.
            this.mModified = false;
            if (this.mBackgroundDrawableName != null) {
                this.mBackground = Game.ResourceManager.GetHorizontalStrechDrawable(this.mBackgroundDrawableName, this.Position, 0.45f, this.mLayoutMirror);
            } else {
                this.mBackground = null;
            }

            if (mNumbers != null) {
                for (int i = 0; i < mNumbers.Length; i++) {
                    mNumberDrawables[i] = Game.ResourceManager.GetDefaultDrawable(mNumbers[i]);
                }
            }

            // The style comes from the resource manager by font name and size and is then
            // overwritten with this label's colour, alignment, wrap and clipping.
            this.mStyle = Game.ResourceManager.GetLabelFont (this.mFontName, this.mFontSize);
            this.mStyle.normal.textColor = this.mColor;
            this.mStyle.alignment = this.mAlignment;
            this.mStyle.richText = true;
            this.mMatcher = new GameLayoutSideAnchorMatcher();
            this.mStyle.wordWrap = mWordWrap;
            this.mStyle.clipping = TextClip ? TextClipping.Clip : TextClipping.Overflow;
      

            // Runs last, because the final rectangles depend on the style just built.
            DoWidthWrap();
        }

		private GameLayoutConfiguration mLayoutConfiguration;
		private IGameLayoutScreenMatcher mMatcher;
		private bool mLayoutMirror;

		private GUILabelCounter mCounter;
		private string[] mNumbers;
		private Vector2 mTextSize;
		private IGameDrawable[] mNumberDrawables;

		public void SetCounter (GUILabelCounter counter) {
			// A replaced counter first has its end value written, so its animation does not stop
			// partway.
			if (mCounter != null) {
				this.Text = mCounter.To.ToString ();
			}
			mCounter = counter;
		}

        protected override void Update() {

            base.Update();

            // Shows the interpolated count each frame. Once the counter has ended, it writes the
            // exact end value and drops the counter.
            if (mCounter != null) {
                Text = mCounter.CurrentCount;
                if (mCounter.HasEnded) {
                    Text = mCounter.To.ToString();
                    mCounter = null;
                }
            }
        }

        private void InnerSetText(string text) {

            // Right-to-left text is reordered before case conversion and truncation, using the
            // current position and style.
            if (RTL.HasRTLChars(text))
            {
                text = RTL.Parse(text, Position, mStyle);                
            }
            if (!ToUpper)
            {
                mText = text;
            }

            else
            {
                mText = text.ToUpper();

            }

            // Truncation applies only when the text is wider than Position. For example, with
            // TruncateAmount 10, "Welcome to the game" becomes "Welcome to...". Text of
            // TruncateAmount characters or fewer is kept whole even when it overflows.
            if (Truncate && mText != null) {
                if (Position.width < this.MessureText(mText).x) {
                    mTruncated = true;
                    if (mText.Length > TruncateAmount) {

                        mText = Text.Remove(TruncateAmount).Trim() + "...";
                    }
                }
                else {
                    mTruncated = false;
                }
            }


   

            if (mNumbers != null) {
                getSize();
            }
            // Rebuilds the style so that the wrapped rectangles fit the new text.
            UpdateStyle();
        }

		public virtual string Text {
			get {
				return this.mText;
			}
			set {
				// The text is set before the link is cleared, and clearing the link leaves that
				// text in place.
				this.InnerSetText(value);
                mLink = null;

			}
		}

		public void ApplyStyle (AppGUIStyle style) {
			BackgroundDrawableName = style.BackgroundDrawable;
			SetFontInfo(style.Font);
		}
	}
}
