/*
 * Builds a composite label panel from one layout: a horizontally stretched background image and a
 * button share the "Fill" slot, a text label takes "Label_Data", and each drawable name becomes an
 * image in a slot named by its 1-based position ("1", "2", ...). Children are added in the order
 * background, label, images, button. The panel draws them in that order, so the background sits
 * underneath, and it hands input to them in reverse, so the button sees clicks first. A click on
 * the button is re-raised as this panel's OnClick with the panel as sender.
 */
using System;
using UnityEngine;



namespace AssemblyCSharp {
	public class GUIImageLabel : GUILayoutPanel {
		private GUIButton mButton;
		private GUIImage mBackground;
		/// <summary>
		/// Uses the application's main font and no click handling.
		/// </summary>
		public GUIImageLabel(PrivotiaApplicationBase game, string name, string layout, GameFontInfo fontInfo,
                             params string[] drawableNames)  : this(game, name, layout, game.Resources.FontMain.Name, fontInfo, drawableNames) {
           
        }

		/// <summary>
		/// Sets clickable to false, so no button is created.
		/// </summary>
		public GUIImageLabel(PrivotiaApplicationBase game, string name, string layout, string FontName, GameFontInfo fontInfo, params string[] drawableNames) : this(game, name, layout, FontName, fontInfo, false,drawableNames) {
        }

		public GUIImageLabel(PrivotiaApplicationBase game, string name, string layout, string FontName, GameFontInfo fontInfo,bool clickable, params string[] drawableNames)  : base(game, name, layout)
        {
            mBackground = new GUIImage(game, "Fill", null);
            mBackground.HorizontalStretch = true;
            AddChild(mBackground);

            Label = new GUILabel(game, "Label_Data", string.Empty, FontName, fontInfo);

            ImageArray = new GUIImage[drawableNames.Length];

            // Any exception thrown while adding the label is discarded, and construction continues
            // with the images.
            try
            {
                AddChild(Label);
            }
            catch (Exception)
            {
                
            }
        

            for (int i = 0; i < drawableNames.Length; i++)
            {
                ImageArray[i] = new GUIImage(game, (i + 1).ToString(), drawableNames[i]);
                AddChild(ImageArray[i]);
            }

            // The button is created only when clickable is true, so mButton stays null otherwise.
            if (clickable)
            {
                mButton = new GUIButton(Game, "Fill");
                AddChild(mButton);

                mButton.OnClick += buttonClick;
            }
        }

		public event EventHandler OnClick;

		public GUILabel Label {get; private set;}
        public GUIImage[] ImageArray { get; private set; }

        /// <summary>
        /// The button's click is re-raised with this panel as sender, and only when something is
        /// subscribed to OnClick.
        /// </summary>
        private void buttonClick()
        {
            if (OnClick != null)
            {
                OnClick(this, EventArgs.Empty);
            }
        }

		public bool BackgroundHorizontalStretch {
			get {
				return mBackground.HorizontalStretch;
			} set {
				mBackground.HorizontalStretch = value;
			}
		}

		public string BackgroundDrawableName {
			get {
				return mBackground.DrawableName;
			} set {
				mBackground.DrawableName = value;
			}
		}
    }
}
