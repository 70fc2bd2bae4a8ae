/*
 * String constants for the names by which code finds layouts and the components inside them:
 * buttons, calendar parts, combos, containers, fields, images, inputs, labels and market controls.
 * Each value equals its constant's name, so renaming a constant means changing its value along
 * with it. Because these are const, the values are copied into every caller at compile time, and a
 * changed value reaches only code rebuilt against it.
 */
namespace AssemblyCSharp
{
    /// <summary>
    /// The names of layouts and of the components they place; each value is its own name.
    /// </summary>
    public static class AppLayoutNames
    {
        /// <summary>
        /// The constants run in ordinal, case-sensitive order of their values, which is why
        /// Unity_Input_Year comes before Unity_Input_field and Unity_Button_Dropdown before
        /// Unity_Calendar_Dropdown.
        /// </summary>
        public const string Unity_Button_Action = "Unity_Button_Action";
        public const string Unity_Button_Double_Up = "Unity_Button_Double_Up";
        public const string Unity_Button_Dropdown = "Unity_Button_Dropdown";
        public const string Unity_Button_Edit = "Unity_Button_Edit";
        public const string Unity_Calendar_Dropdown = "Unity_Calendar_Dropdown";
        public const string Unity_Calendar_InnerItem = "Unity_Calendar_InnerItem";
        public const string Unity_Calendar_Items = "Unity_Calendar_Items";
        public const string Unity_Combo = "Unity_Combo";
        public const string Unity_Combo2 = "Unity_Combo2";
        public const string Unity_Combo_Container_expired = "Unity_Combo_Container_expired";
        public const string Unity_Combo_Default = "Unity_Combo_Default";
        public const string Unity_Container_Days = "Unity_Container_Days";
        public const string Unity_Container_Input_Row = "Unity_Container_Input_Row";
        public const string Unity_Container_Input_Row_Error = "Unity_Container_Input_Row_Error";
        public const string Unity_Dropdown = "Unity_Dropdown";
        public const string Unity_Field_Birthday = "Unity_Field_Birthday";
        public const string Unity_Field_Input_Row_Error = "Unity_Field_Input_Row_Error";
        public const string Unity_Field_Regular = "Unity_Field_Regular";
        public const string Unity_Icon_Edit = "Unity_Icon_Edit";
        public const string Unity_Image_Error = "Unity_Image_Error";
        public const string Unity_Image_Flag = "Unity_Image_Flag";
        public const string Unity_Image_IconPlus = "Unity_Image_IconPlus";
        public const string Unity_Image_Positon = "Unity_Image_Positon";
        public const string Unity_Image_Sep1 = "Unity_Image_Sep1";
        public const string Unity_Image_Sep2 = "Unity_Image_Sep2";
        public const string Unity_Image_Ver_Separator = "Unity_Image_Ver_Separator";
        public const string Unity_Inner_Calendar = "Unity_Inner_Calendar";
        public const string Unity_Input_Day = "Unity_Input_Day";
        public const string Unity_Input_Month = "Unity_Input_Month";
        public const string Unity_Input_Year = "Unity_Input_Year";
        public const string Unity_Input_field = "Unity_Input_field";
        /// <summary>
        /// This value and Unity_Label_Btn below differ only in letter case, so under an ordinal,
        /// case-sensitive comparison they are two different names.
        /// </summary>
        public const string Unity_Label_BTN = "Unity_Label_BTN";
        public const string Unity_Label_Btn = "Unity_Label_Btn";
        public const string Unity_Label_Caption = "Unity_Label_Caption";
        public const string Unity_Label_Edit = "Unity_Label_Edit";
        public const string Unity_Label_Error = "Unity_Label_Error";
        public const string Unity_Label_Selected = "Unity_Label_Selected";
        /// <summary>
        /// This is the name given to the confirmation dialog's message label.
        /// </summary>
        public const string Unity_Label_Text = "Unity_Label_Text";
        public const string Unity_Languages = "Unity_Languages";
        public const string Unity_Layout_Combo = "Unity_Layout_Combo";
        public const string Unity_Layout_Combo_Flat = "Unity_Layout_Combo_Flat";
        public const string Unity_Layout_Dropdown = "Unity_Layout_Dropdown";
        public const string Unity_Layout_Input_Row_Caption = "Unity_Layout_Input_Row_Caption";
        public const string Unity_Market_Arrow_left = "Unity_Market_Arrow_left";
        public const string Unity_Market_Arrow_right = "Unity_Market_Arrow_right";
        public const string Unity_Market_Month_Caption = "Unity_Market_Month_Caption";
        public const string Unity_Rate = "Unity_Rate";
        public const string Unity_Time_Stamp = "Unity_Time_Stamp";
        public const string Unity_Time_Stamp_Rate_Expired_Position = "Unity_Time_Stamp_Rate_Expired_Position";
    }
}
