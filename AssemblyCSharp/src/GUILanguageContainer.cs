/*
 * Language choice made of a flag image under a full-size transparent button, whose clicks are
 * raised as OnClickWithArgs with this container as sender.
 */
using UnityEngine;
using System;

namespace AssemblyCSharp
{
    public class GUILanguageContainer : GUILayoutPanel, IGUIClickable
    {
        public GUILanguageContainer(PrivotiaApplicationBase app, string name) : base(app, name, AppLayoutNames.Unity_Languages)
        {
            // Created with no sprite name; the flag sprite is set through Flag after construction.
            AddChild(Flag = new GUIImage(app, AppLayoutNames.Unity_Image_Flag, null, true));
            AddChild(Button = new GUIButton(app, "Fill", null));
            Button.OnClick += OnClick;
        }

        public event EventHandler OnClickWithArgs;

        public GUIButton Button { get; private set; }

        public GUIImage Flag { get; private set; }

        /// <summary>
        /// Passes on the parameterless button click as an EventHandler call so listeners get the
        /// container as sender.
        /// </summary>
        private void OnClick()
        {
            if (OnClickWithArgs != null)
                OnClickWithArgs(this, EventArgs.Empty);
        }
    }
}
