namespace AssemblyCSharp
{
    /// <summary>
    /// The app's one screen. It places one of each of the app's controls, by name, in its own
    /// layout "Main", which Tab moves through. The asset picked in ExpiredSelection is the model's
    /// selected asset. Its take-position and double-up dialogs are hidden until a model opens them.
    /// It has no screen to go back to, so Escape quits.
    /// </summary>
    public class AppMainScreen : GameScreenBase
    {
        public AppMainScreen(PrivotiaApplicationBase game) : base(game, "Main")
        {
        }

        public GUIConfirmationDialog TakePositionDialog { get; private set; }

        public GUIConfirmationDialog DoubleUpDialog { get; private set; }

        public override string LayoutName
        {
            get { return "Main"; }
        }

        public override string BackScreen
        {
            get { return null; }
        }

        public override void UnloadResources()
        {
        }

        protected override void AddChildren()
        {
            var app = Game;
            var sprites = app.Resources.SpriteSheetCommon;
            Layout.IsTabEndPoint = true;
            Layout.AddChild(new GUIImageWindow(app, "ImageWindow", sprites.Unity_Myaccount_Layout.Name));
            Layout.AddChild(new GUILayoutWindow(app, "LayoutWindow"));
            Layout.AddChild(new GUIBirthdayField(app, "Birthday"));
            Layout.AddChild(new GUIFormInputErrorField(app, "FormField"));
            Layout.AddChild(new GUIFormInputErrorCombo(app, "FormCombo"));
            var expired = new GUIExpiredPositionSelection(app, "ExpiredSelection");
            expired.Requery += () => app.Model.AssetSelectionModel.Select(expired.Asset.SelectedTag as AppPlatformAssetData);
            Layout.AddChild(expired);
            var calendar = new GUICalendar(app, "Calendar", sprites.Unity_Field_Regular.Name);
            calendar.IsWidgetCalendar = true;
            calendar.Initialize();
            Layout.AddChild(calendar);
            Layout.AddChild(new GUIEditButton(app, "EditButton"));
            Layout.AddChild(new GUIIconButtonItem(app, "IconButton", sprites.Unity_Icon_Edit.Name));
            Layout.AddChild(new GUILanguageContainer(app, "Language"));
            Layout.AddChild(new GUICreditCardButton(app, "CreditCardButton"));
            Layout.AddChild(new GUIImageLabel(app, "ImageLabel", "ImageLabel", app.Resources.FormCaptionFont, sprites.Unity_Image_Error.Name));
            Layout.AddChild(new GUIErrorLabel(app, "ErrorLabel"));
            Layout.AddChild(new GUIExpiredLabel(app, "ExpiredLabel"));
            Layout.AddChild(new GUICaptionPanel(app, "CaptionPanel", "CaptionPanel", app.NativeTerms.downloadApp.expiredRatesCaption));
            Layout.AddChild(new GUILabelPadItem(app, "LabelPadItem", app.Resources.LabelPadItemFont));
            Layout.AddChild((TakePositionDialog = new GUIConfirmationDialog(app, "TakePositionDialog")).Window);
            Layout.AddChild((DoubleUpDialog = new GUIConfirmationDialog(app, "DoubleUpDialog")).Window);
        }
    }
}
