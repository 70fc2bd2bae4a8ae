using System;

namespace AssemblyCSharp
{
    /// <summary>
    /// The app's resources as its data describes them: the sprite sheet, the fonts, the solid
    /// texture, the popup and list settings.
    /// </summary>
    [Serializable]
    public class GameResources
    {
        /// <summary>
        /// The resource holding the strings of the language the app starts in.
        /// </summary>
        public string DefaultLanguage;
        public GameSpriteSheetCommon SpriteSheetCommon;
        public GameResourceBase FontMain;
        public GameTextureSet SolidTexture;
        public GUIPopupInfo DefultComoboPopup;
        public GUIListProperties DefaultListProperties;

        public GameFontInfo AlignedComponentFont;
        public GameFontInfo CalendarComboFontWhite;
        public GameFontInfo CalendarDayFont;
        public GameFontInfo CalendarDisabledFont;
        public GameFontInfo CalendarMonthFont;
        public GameFontInfo CalendarNormalFont;
        public GameFontInfo ComboCaptionFont;
        public GameFontInfo ComboFontWhite;
        public GameFontInfo ComboboxInnerItemSelectedFont;
        public GameFontInfo CreateAccountComboFontWhite;
        public GameFontInfo DepositFundsItemAddCardFont;
        public GameFontInfo ErrorNotificationFont;
        public GameFontInfo ExpiredPositionComboCaptionFont;
        public GameFontInfo ExpiredPositionComboSelectedFont;
        public GameFontInfo FormCaptionFont;
        public GameFontInfo FormClickableLabelFont;
        public GameFontInfo FormInputErrorCaptionFont;
        public GameFontInfo FormInputErrorFieldFont;
        public GameFontInfo FormInputErrorFont;
        public GameFontInfo GuiAlignedComponentErrorFont;
        public GameFontInfo IconButtonFont;
        public GameFontInfo LabelPadItemFont;

        /// <summary>
        /// One name for a sprite with a smaller variant; the resource manager picks the one that
        /// fits the rect it is drawn in.
        /// </summary>
        public static string GetDoubleDrawableName(string normal, string small)
        {
            return normal + "|" + small;
        }

        /// <summary>
        /// Nothing here streams in or expires, so there is nothing to do each frame.
        /// </summary>
        public void Update()
        {
        }
    }
}
