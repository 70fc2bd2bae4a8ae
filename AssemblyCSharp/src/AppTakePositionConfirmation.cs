/*
 * Runs the confirmation dialog for taking a position, from opening the view to a final approval,
 * rejection or user cancel. StartTakePosition resolves the game logic and either waits for the
 * user or calls Confirm at once, which stamps TakeTime and hands mData to the game.
 * OnPositionResult checks the reply and either approves at once or opens a timed cancel window
 * that ends in Done. mData is the shared token: every callback compares its argument to it by
 * reference, and Cancel, OperationCancelled and Done null it so that late replies or timers are
 * dropped.
 */
using System;

namespace AssemblyCSharp
{
    public class AppTakePositionConfirmation : AppCancelConfirmationModelBase
    {
        public delegate void OnPositionFinallyApprovedHandler(object sender, TakePositionEventArgs args);

        public event OnPositionFinallyApprovedHandler OnPositionFinallyApproved;
        public event OnPositionFinallyApprovedHandler OnPositionTaken;
        AppTakePositionData mData;
        GameLogicBase mGame;
        bool mOperationCancelled = false;

        public AppTakePositionConfirmation(AppMainModel mainModel)
            :
            base(mainModel)
        {
        }

        public override void InnerInitialize()
        {
        }

        /// <summary>
        /// The view is opened before the game lookup so that a missing game can still report its
        /// error through MessageAndClose; when PreConfirmation is false for the game, the user is
        /// never asked and the request is sent straight away.
        /// </summary>
        public void StartTakePosition(AppTakePositionData data, ICancelConfirmationView view, ICancelConfirmationViewInput input)
        {
            Set(view, input);
            mView.Open();
            mData = data;
            mGame = MainModel.GetGameLogic(data.GameName);
            mOperationCancelled = false;
            if (mGame == null)
            {
                GameLogger.ErrorLog("take position error");
                mView.MessageAndClose(MainModel.NativeTerms.errorOperationFailed);
                return;
            }
            mView.EnterDataMode(data);
            if (!MainModel.Config.PreConfirmation(mGame.GameName))
            {
                Confirm();
            }
        }

        public void OnPositionResult(AppTakePositionData data)
        {
            // Reference comparison drops replies for a request that was cancelled or replaced,
            // since those paths set mData to null or to a new object.
            if (data != mData)
            {
                return;
            }
            if (data.Errors != null)
            {
                // A non-blank error text is shown as is, while a blank or whitespace-only one
                // falls back to the generic network error.
                if (data.Errors.Trim().Length > 0)
                {
                    mView.MessageAndClose(data.Errors);
                }
                else
                {
                    mView.MessageAndClose(MainModel.NativeTerms.errorNetworkError);
                }
                return;
            }
            if (data.Position != null)
            {
                var simplePosition = data.Position as ISimplePosition;
                if (simplePosition != null && !simplePosition.IsValid())
                {
                    mView.MessageAndClose(MainModel.NativeTerms.errorNetworkError);
                    return;
                }
            }
            else
            {
                mView.MessageAndClose(MainModel.NativeTerms.errorNetworkError);
                return;
            }
            // Milliseconds from Confirm stamping TakeTime to this reply. If the round trip exceeded
            // PositionNoCancelTime, the cancel window is skipped and the bet is approved at once.
            var roundTripMs = (DateTime.UtcNow - data.TakeTime).TotalMilliseconds;
            // The cancel window is skipped when the game has AbuseCancel set or the config
            // disables cancelling for that game.
            bool needConfirm = !mGame.AbuseCancel;
            if (MainModel.Config.IsCancelDisabled(mGame.GameName))
            {
                needConfirm = false;
            }
            if (!needConfirm || roundTripMs > MainModel.Config.PositionNoCancelTime)
            {
                if (OnPositionFinallyApproved != null)
                {
                    OnPositionFinallyApproved(this, new TakePositionEventArgs(mData));
                }
                mView.MessageAndClose(MainModel.NativeTerms.successfulOperation);
                return;
            }
            // The config value is in seconds, so a countdown of 5 gives a CancelTime and timer
            // delay of 5000 ms.
            var time = MainModel.Config.ConfirmationCountDownTime * 1000;
            data.CancelTime = time;
            ((ICancelConfirmationView)mView).EnterCancelMode(mData);

            // mData is passed as the timer state so Done can tell whether this window is still the
            // current one.
            MainModel.SchedualAction(time, Done, mData);
            if (OnPositionTaken != null)
            {
                OnPositionTaken(this, new TakePositionEventArgs(mData));
            }
        }

        void Done(object data)
        {
            // After OperationCancelled or Cancel, mData is null and this check discards the
            // pending timer.
            if (!object.ReferenceEquals(data, mData))
            {
                return;
            }
            if (!mOperationCancelled)
            {
                if (OnPositionFinallyApproved != null)
                {
                    OnPositionFinallyApproved(this, new TakePositionEventArgs(mData));
                }
                mView.MessageAndClose(MainModel.NativeTerms.successfulOperation);
            }
            // Clearing mData ends the operation, so a repeated Done or late result for this data
            // is ignored.
            mData = null;

        }

        public override void Confirm()
        {
            mView.EnterProcessingMode(MainModel.NativeTerms.processing);
            mData.TakeTime = DateTime.UtcNow;
            mGame.TakePosition(mData, this);
        }

        public override void Cancel()
        {
            mData = null;
            mView.Close();
        }

        public override void OperationCancelled()
        {
            // The flag is set before the game is told, and mData is cleared afterwards so the
            // scheduled Done returns early.
            mOperationCancelled = true;
            mGame.CancelPosition(mData, this);
            mData = null;
            mView.MessageAndClose(MainModel.NativeTerms.canceled);
        }
    }
}
