/*
 * Drives a double-up dialog for a position: StartDoubleUp picks the game logic for the position's
 * GameId, and the dialog opens only if that logic implements IDoubleup and accepts the position at
 * the current rate. Approve sends a new request and DoubleUpCallback reports only the reply to the
 * latest one.
 */
namespace AssemblyCSharp
{
	public class SimpleDoubleUpModel : AppInnerModelBase
	{
		IDataView<DoubleUpDialogData> mView;
		IDataViewInput mInput;
		DoubleUpDialogData mData;
		AppDoubleUpRequest mRequest;
		IDoubleup mDoubleUp;
		GameLogicBase mLogic;
		
		public SimpleDoubleUpModel(AppMainModel mainModel, IDataView<DoubleUpDialogData> view, IDataViewInput input)
			: base (mainModel)
		{
			mView = view;
			mInput = input;
			mInput.Approve += Approve;
			mInput.Cancel += Cancel;
		}

		/// <summary>
		/// Leaves mDoubleUp non-null only when mLogic is also set, and both null when there is no
		/// data, no logic or no double-up support.
		/// </summary>
		void ResolveDoubleUp()
		{
			if (mData == null)
			{
				mDoubleUp = null;
				mLogic = null;
				return;
			}
			mLogic = MainModel.GetGameLogic(mData.Position.GameId);
			if (mLogic == null)
			{
				mDoubleUp = null;
				return;
			}
			mDoubleUp = mLogic as IDoubleup;
			if (mDoubleUp == null)
			{
				mLogic = null;
				return;
			}
		}

		void DoubleUpCallback(AppDoubleUpRequest request)
		{
			// Replies to an older request are ignored, since StartDoubleUp and Approve replace
			// mRequest.
			if (request != mRequest)
			{
				return;
			}
			if (mRequest.Errors != null)
			{
				mView.MessageAndClose(mRequest.Errors);
			}
			else
			{
				mView.MessageAndClose(MainModel.NativeTerms.successfulOperation);
			}
		}

		void Approve()
		{
			// Without resolved double-up support the approve input does nothing.
			if (mDoubleUp != null)
			{
				mRequest = new AppDoubleUpRequest(mData.Position);
				mDoubleUp.DoubleUp(mRequest, DoubleUpCallback);
				mView.EnterProcessingMode(MainModel.NativeTerms.processing);
			}
		}

		void Cancel()
		{
			mView.Close();
		}

		public void StartDoubleUp(DoubleUpDialogData data)
		{
			// The old request is cleared so a reply to the previous dialog cannot close this one.
			mRequest = null;
			mData = data;
			ResolveDoubleUp();
			if (mDoubleUp == null || !mDoubleUp.CanDoubleUp(data.Position, data.CurrentRate))
			{
				return;
			}
			mView.Open();
			mView.EnterDataMode(data);
		}


		public override void InnerInitialize()
		{
		}
	}


}
