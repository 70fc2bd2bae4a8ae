using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using UnityEngine;

namespace AssemblyCSharp
{
    /// <summary>
    /// Finds what the controls ask for by name: layouts, drawables of the sprite sheet, label
    /// fonts and strings. Sizes given in the pixels of the supported screen configuration are
    /// scaled to the current screen. Loading a language raises LanguageChange.
    /// </summary>
    public class GameResourceManager
    {
        GameResources mResources;
        ScreenConfiguration mSupported;
        Dictionary<string, GameLayoutConfiguration> mLayouts = new Dictionary<string, GameLayoutConfiguration>();
        Dictionary<string, GameSprite> mSprites = new Dictionary<string, GameSprite>();
        Dictionary<string, IGameDrawable> mDrawables = new Dictionary<string, IGameDrawable>();
        Texture mAtlas;
        IDictionary<string, string> mStrings = new Dictionary<string, string>();

        public event EventHandler LanguageChange;

        public GameResourceManager(GameResources resources, IGameLanguageResource language, ScreenConfiguration[] configurations)
        {
            mResources = resources;
            mSupported = configurations[0];
            var asset = (TextAsset)UnityEngine.Resources.Load("Layouts");
            var serializer = new XmlSerializer(typeof(GameLayoutConfiguration[]), new XmlRootAttribute("Layouts"));
            foreach (var layout in (GameLayoutConfiguration[])serializer.Deserialize(new StringReader(asset.text)))
            {
                mLayouts.Add(layout.Name, layout);
            }
            var sheet = resources.SpriteSheetCommon;
            mAtlas = new Texture { name = sheet.AtlasName, width = sheet.AtlasWidth, height = sheet.AtlasHeight };
            foreach (var field in typeof(GameSpriteSheetCommon).GetFields().Where(f => f.FieldType == typeof(GameSprite)))
            {
                var sprite = (GameSprite)field.GetValue(sheet);
                mSprites.Add(sprite.Name, sprite);
            }
            SetLanguage(language);
        }

        /// <summary>
        /// Loads the strings of a language; every live string link then reads its text again.
        /// </summary>
        public void SetLanguage(IGameLanguageResource language)
        {
            mStrings = language.LoadStrings();
            if (LanguageChange != null)
            {
                LanguageChange(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Everything is loaded when the manager is made and sizes follow the screen as they are
        /// asked for, so there is nothing to do each frame.
        /// </summary>
        public void Update()
        {
        }

        public GameLayoutConfiguration GetLayoutByName(string name)
        {
            return mLayouts[name];
        }

        public IGameDrawable GetDrawable(string name)
        {
            return GetDrawable(name, new Rect());
        }

        /// <summary>
        /// A double name gives its normal sprite where the rect is at least as tall as that
        /// sprite on this screen, else its small one.
        /// </summary>
        public IGameDrawable GetDrawable(string name, Rect position)
        {
            var names = name.Split('|');
            if (names.Length == 2)
            {
                name = position.height >= AdjustDimention(mSprites[names[0]].Height) ? names[0] : names[1];
            }
            return GetDefaultDrawable(name);
        }

        /// <summary>
        /// The solid texture, or a sprite as a region of the atlas.
        /// </summary>
        public IGameDrawable GetDefaultDrawable(string name)
        {
            IGameDrawable drawable;
            if (!mDrawables.TryGetValue(name, out drawable))
            {
                if (name == mResources.SolidTexture.Name)
                {
                    drawable = new GameTextureDrawable(mResources.SolidTexture.X1);
                }
                else
                {
                    var sprite = mSprites[name];
                    drawable = new GameSubsetDrawable(mAtlas, new Rect((float)sprite.X / mAtlas.width, (float)sprite.Y / mAtlas.height,
                        (float)sprite.Width / mAtlas.width, (float)sprite.Height / mAtlas.height));
                }
                mDrawables.Add(name, drawable);
            }
            return drawable;
        }

        public IGameDrawable GetHorizontalStrechDrawable(string name, Rect position, float edge, bool mirror)
        {
            return new GameHorizontalStretchDrawable(GetDrawable(name, position), edge, mirror);
        }

        /// <summary>
        /// This build ships no sounds.
        /// </summary>
        public IGameAudioClip GetAudioClip(string name)
        {
            return null;
        }

        public GUIStyle GetLabelFont(string fontName, int size)
        {
            var style = new GUIStyle();
            style.name = fontName;
            style.fontSize = Mathf.RoundToInt(AdjustDimention(size));
            return style;
        }

        /// <summary>
        /// Scales by the smaller of the width and height factors.
        /// </summary>
        public float AdjustDimention(float value)
        {
            return value * Mathf.Min((float)Screen.width / mSupported.PixelsX, (float)Screen.height / mSupported.PixelsY);
        }

        public float AdjustWidthDimention(int value)
        {
            return value * (float)Screen.width / mSupported.PixelsX;
        }

        public float AdjustHeightDimention(int value)
        {
            return value * (float)Screen.height / mSupported.PixelsY;
        }

        /// <summary>
        /// The text of a key in the current language, or the key itself where it has none.
        /// </summary>
        public string InternalGetStringResource(string id)
        {
            string text;
            if (id != null && mStrings.TryGetValue(id, out text))
            {
                return text;
            }
            return id;
        }

        public string InternalFormatStringResource(string id, object[] args)
        {
            return string.Format(InternalGetStringResource(id), args);
        }

        public string InternalRTFFormatStringResource(string id, GUITextSpan[] spans)
        {
            var args = spans.Select(span =>
            {
                var builder = new System.Text.StringBuilder(span.GetRtfSize());
                span.WriteRtf(builder, this);
                return builder.ToString();
            }).ToArray();
            return string.Format(InternalGetStringResource(id), args);
        }

        public IGameLanguageResourceLink GetStringResource(string id)
        {
            return new SimpleStringResourceLink(this, id);
        }

        public IGameLanguageResourceLink FormatStringResource(string id, params object[] args)
        {
            return new FormatedStringLink(this, id, args);
        }

        public IGameLanguageResourceLink RTFFormatStringResource(string id, params GUITextSpan[] spans)
        {
            return new RTFStringLink(this, id, spans);
        }
    }
}
