/*
 * Builds the labels and the four buttons once, then switches modes through Show, which rewrites
 * every text and every button's visibility, so the Enter and message methods can follow one
 * another in any order. Open and Close only toggle the window, so a mode can be set before or
 * after opening. Approve, Cancel and CancelOperation clicks only raise events; Close hides the
 * window directly. The cancel countdown lives in mCancelEnd: EnterCancelMode sets it, every Show
 * clears it, and Update rewrites the first value each frame while it is set.
 */
using System;
using UnityEngine;

namespace AssemblyCSharp
{
    /// <summary>
    /// A dialog in a window of its own, hidden until a model opens it. It shows a take-position or
    /// double-up request with Approve and Cancel, a processing message, the cancel window counting
    /// down its seconds, or a message with a button that closes it. While Approve is shown it is
    /// the default Enter button.
    /// </summary>
    public class GUIConfirmationDialog : GUIBackgroundLayoutPanel, ICancelConfirmationView, ICancelConfirmationViewInput, IDataView<DoubleUpDialogData>
    {
        private GUILabel mMessage;
        /// <summary>
        /// Four caption and value rows; Show blanks any row beyond the pairs it is given.
        /// </summary>
        private GUILabel[] mCaptions = new GUILabel[4];
        private GUILabel[] mValues = new GUILabel[4];
        private GUIButton mApprove;
        private GUIButton mCancel;
        private GUIButton mCancelOperation;
        private GUIButton mClose;
        /// <summary>
        /// The realtime second at which the cancel window ends; null when no countdown runs.
        /// </summary>
        private float? mCancelEnd;

        public event Action Approve;
        public event Action Cancel;
        public event Action CancelOperation;

        /// <summary>
        /// The window is named windowName and placed by that name; the dialog fills it.
        /// </summary>
        public GUIConfirmationDialog(PrivotiaApplicationBase app, string windowName)
            : base(app, "Dialog", "Unity_Dialog", app.Resources.SpriteSheetCommon.Unity_Myaccount_Layout.Name, true, true)
        {
            var terms = app.NativeTerms;
            AddChild(mMessage = new GUILabel(app, AppLayoutNames.Unity_Label_Text, string.Empty, app.Resources.FormCaptionFont));
            for (int i = 0; i < mCaptions.Length; i++)
            {
                AddChild(mCaptions[i] = new GUILabel(app, "Caption" + (i + 1), string.Empty, app.Resources.FormCaptionFont));
                AddChild(mValues[i] = new GUILabel(app, "Value" + (i + 1), string.Empty, app.Resources.AlignedComponentFont));
            }
            // These three buttons only raise events; a click with no subscriber does nothing.
            mApprove = AddButton("Approve", terms.downloadApp.submit, () => Raise(Approve));
            mCancel = AddButton("Cancel", terms.cancel, () => Raise(Cancel));
            mCancelOperation = AddButton("CancelOperation", terms.cancel, () => Raise(CancelOperation));
            // Close hides the window itself and raises no event.
            mClose = AddButton("Close", terms.downloadApp.DepositNewCardCloseButton, Close);
            Window = new GUILayoutWindow(app, windowName);
            Window.AddChild(this);
            // Hidden until Open is called.
            Window.Visible = false;
        }

        public GUILayoutWindow Window { get; private set; }

        private GUIButton AddButton(string name, string term, Action click)
        {
            // All four buttons share one sprite, and the term key is resolved to text once, here
            // at construction.
            var button = new GUIButton(Game, name, Game.Resources.SpriteSheetCommon.Unity_Btm_BTN_Deposit.Name);
            button.SetText(Game.ResourceManager.InternalGetStringResource(term), Game.Resources.IconButtonFont);
            button.OnClick += click;
            AddChild(button);
            return button;
        }

        private static void Raise(Action action)
        {
            if (action != null)
            {
                action();
            }
        }

        /// <summary>
        /// Shows the message and the rows, given as caption and value pairs, both terms or plain
        /// text, with only the buttons given.
        /// </summary>
        private void Show(string message, GUIButton first, GUIButton second, params string[] rows)
        {
            // The message goes through SetResourceText like the rows, so it can be a term or plain
            // text.
            mMessage.SetResourceText(message);
            for (int i = 0; i < mCaptions.Length; i++)
            {
                // Pair i takes rows[2i] and rows[2i+1], so rows needs an even length; for example,
                // the double-up mode's six strings fill rows 0 to 2 and blank row 3.
                mCaptions[i].SetResourceText(i * 2 < rows.Length ? rows[i * 2] : string.Empty);
                mValues[i].SetResourceText(i * 2 < rows.Length ? rows[i * 2 + 1] : string.Empty);
            }
            foreach (var button in new[] { mApprove, mCancel, mCancelOperation, mClose })
            {
                // Passing null for both hides every button, as processing mode does.
                button.Visible = button == first || button == second;
            }
            mDefaultEnter = mApprove.Visible ? mApprove : null;
            // This stops any earlier countdown; EnterCancelMode starts a new one after calling
            // Show.
            mCancelEnd = null;
        }

        public void Open()
        {
            Window.Visible = true;
        }

        public void Close()
        {
            Window.Visible = false;
        }

        public void MessageAndClose(string message)
        {
            Show(message, mClose, null);
        }

        public void EnterProcessingMode(string message)
        {
            Show(message, null, null);
        }

        public void EnterDataMode(AppTakePositionData data)
        {
            var terms = Game.NativeTerms;
            // Empty message and four pairs; the last value is the up or down term, chosen by
            // data.Up. Numbers are formatted with ToString and follow the current culture.
            Show(string.Empty, mApprove, mCancel,
                terms.downloadApp.Type, data.GameName,
                terms.mobileApps.asset, data.AssetName,
                terms.downloadApp.amount, data.Amount.ToString(),
                terms.downloadApp.willTheAssetGoUpOrDown, data.Up ? terms.up : terms.down);
        }

        public void EnterDataMode(DoubleUpDialogData data)
        {
            var terms = Game.NativeTerms;
            // Three pairs, so the fourth row stays blank; the rate shown is the one carried in the
            // data.
            Show(terms.downloadApp.doubleupCOnfirmationPopupDescription, mApprove, mCancel,
                terms.mobileApps.asset, data.Position.assetName,
                terms.downloadApp.DoubleUpInvestment, data.Position.amount.ToString(),
                terms.downloadApp.GraphRate, data.CurrentRate.ToString());
        }

        public void EnterCancelMode(AppTakePositionData data)
        {
            // Only the remaining-time caption is shown, with an empty value until Update fills it.
            Show(string.Empty, mCancelOperation, null, Game.NativeTerms.downloadApp.tradeTimeRemaining, string.Empty);
            // CancelTime is taken as milliseconds: 5000 ends the window 5 seconds of real time
            // from now, unaffected by Unity's time scale.
            mCancelEnd = Time.realtimeSinceStartup + data.CancelTime / 1000f;
        }

        protected override void Update()
        {
            base.Update();
            if (mCancelEnd.HasValue)
            {
                // Rounds up, so 4.2 seconds left shows 5; once the end passes it shows 0 until the
                // next Show clears the countdown.
                mValues[0].Text = Math.Max(0, Math.Ceiling(mCancelEnd.Value - Time.realtimeSinceStartup)).ToString();
            }
        }
    }
}
