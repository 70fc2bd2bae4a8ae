/*
 * Gathers, as public fields of a [Serializable] class, an atlas name, its width and height, and
 * one GameSprite per named region. There are no methods, checks or constructor, so nothing here
 * ties a sprite's region to the atlas size.
 */
using System;

namespace AssemblyCSharp
{
    /// <summary>
    /// The common sprite sheet: one blank atlas texture and the sprites that are regions of it.
    /// </summary>
    [Serializable]
    public class GameSpriteSheetCommon
    {
        public string AtlasName;
        /// <summary>
        /// Plain ints with no check in this class, so a zero or negative size is not rejected here.
        /// </summary>
        public int AtlasWidth;
        public int AtlasHeight;

        /// <summary>
        /// Each sprite field stays null until something assigns it, since the class declares no
        /// initialisers.
        /// </summary>
        public GameSprite Unity_Btm_BTN_Deposit;
        public GameSprite Unity_Button_Dropdown;
        public GameSprite Unity_Button_DropdownNObg;
        public GameSprite Unity_Calendar_Gray;
        public GameSprite Unity_Calendar_Green;
        public GameSprite Unity_Calendar_Red;
        public GameSprite Unity_Dropdown_Arrows;
        public GameSprite Unity_Field_Highlighted;
        public GameSprite Unity_Field_Regular;
        public GameSprite Unity_Icon_Edit;
        public GameSprite Unity_Image_Calendar;
        public GameSprite Unity_Image_Dropdown_BG;
        public GameSprite Unity_Image_Error;
        public GameSprite Unity_Image_Error_Bg;
        public GameSprite Unity_Image_FieldBG;
        public GameSprite Unity_Image_IconX_Calendar;
        public GameSprite Unity_Image_OpenAccount_Field;
        public GameSprite Unity_Image_OpenAccount_Field_error;
        public GameSprite Unity_Image_Slash;
        public GameSprite Unity_Market_Arrow_Left;
        public GameSprite Unity_Market_Arrow_Right;
        public GameSprite Unity_Myaccount_Layout;
        public GameSprite Unity_Myaccount_Layout_small;
        public GameSprite Unity_OpenPosition_Ver_Separator;
        public GameSprite Unity_Scroller;
        public GameSprite Unity_Underline;
    }
}
