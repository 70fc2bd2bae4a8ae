/*
 * Holds a large set of named strings, one public string property per name, each writable only
 * inside the class. A new instance leaves every property null. FillNative then walks the runtime
 * type's public properties by reflection and gives each string property its own name in lower
 * case; for example, MainScreenExit becomes mainscreenexit. No other shown code assigns these
 * properties, so FillNative is the only way an instance gets filled.
 */
using System;
using System.Reflection;

namespace AssemblyCSharp
{
#region Auto Generated Code

/// <summary>
/// The class is not sealed, and FillNative reads this.GetType(). Any string properties a derived
/// class adds are therefore filled the same way.
/// </summary>
public class AppPlatformDownloadTerms: IJsonParsable
	{
        /* Public properties */
		public string forgotPasswordRequstPasswordButton { get; private set; }
		/// <summary>
		/// Every property follows one pattern: string type, public get, private set. The private
		/// setter stops outside code from assigning values, while the reflection call in FillNative
		/// still reaches it.
		/// </summary>
		public string forgotPasswordRememberYourPasswordText { get; private set; }
		public string openAccountAllreadyHaveAnAccountQuestion { get; private set; }
		public string openAccountPleaseAcceptOurTerms { get; private set; }
		public string tradeAllAssetsCategory { get; private set; }
		public string willTheAssetGoUpOrDown { get; private set; }
		public string sixtySecondsExpiry { get; private set; }
		public string openPositionsCallPut { get; private set; }
		public string openPositionSixtySecValidating { get; private set; }
		public string NoLoginGuest { get; private set; }
		public string NewsOnnTextFeed { get; private set; }
		public string TodaysTraderChoice { get; private set; }
		public string expiredPositionDate { get; private set; }
		public string expiredPositionCallPut { get; private set; }
		public string expiredPositionTradeResult { get; private set; }
		public string openPositionChart { get; private set; }
		public string openPositionChartDoubleUpDescription { get; private set; }
		public string openPositionChartRolloverDescription { get; private set; }
		public string openPositionChartSellDescription { get; private set; }
		public string doubleupCOnfirmationPopupDescription { get; private set; }
		public string sellConfirmationPopupDescription { get; private set; }
		public string sellConfirmationPopupReloadButton { get; private set; }
		public string tradeTimeRemaining { get; private set; }
		public string rolloverConfirmationPopupInvestment { get; private set; }
		public string rolloverConfirmationPopupPayout { get; private set; }
		public string rolloverConfirmationPopupExpiry { get; private set; }
		public string rolloverConfirmationPopupPositionWinning { get; private set; }
		public string regulationRegistrationStatusPendingPopupButtonContinue { get; private set; }
		public string regulationRegistrationStatusPendingPopupButtonNotnow { get; private set; }
		public string changePasswordConfirmation { get; private set; }
		/// <summary>
		/// Twelve month entries in calendar order, January through December. Each is filled with
		/// its lower-cased name, such as depositnewcardexpirationjanuary.
		/// </summary>
		public string DepositNewCardExpirationJanuary { get; private set; }
		public string DepositNewCardExpirationFebruary { get; private set; }
		public string DepositNewCardExpirationMarch { get; private set; }
		public string DepositNewCardExpirationApril { get; private set; }
		public string DepositNewCardExpirationMay { get; private set; }
		public string DepositNewCardExpirationJune { get; private set; }
		public string DepositNewCardExpirationJuly { get; private set; }
		public string DepositNewCardExpirationAugust { get; private set; }
		public string DepositNewCardExpirationSeptember { get; private set; }
		public string DepositNewCardExpirationOctober { get; private set; }
		public string DepositNewCardExpirationNovember { get; private set; }
		public string DepositNewCardExpirationDecember { get; private set; }
		public string DepositNewCardUnitedStates { get; private set; }
		public string DepositNewCardCloseButton { get; private set; }
		public string withdrawalRequestSuccessful { get; private set; }
		/// <summary>
		/// These BankingHistory names and the Bankning names further down are different strings, so
		/// FillNative gives them different values. For example, bankinghistorytransactiondetails
		/// versus bankninghistorytransactiondetails.
		/// </summary>
		public string BankingHistoryFrom { get; private set; }
		public string BankingHistoryType { get; private set; }
		public string BankingHistoryTo { get; private set; }
		public string BankingHistoryDeposit { get; private set; }
		public string BankingHistoryWithdrawal { get; private set; }
		public string BankingHistoryTransactionMethod { get; private set; }
		public string BankingHistoryTransactionDetails { get; private set; }
		public string BankingHistoryDefaultDepositMethod { get; private set; }
		public string ForgotPasswordValidationLink { get; private set; }
		public string OpenPositionValidation { get; private set; }
		public string SellPositionText { get; private set; }
		public string SellPositionPrice { get; private set; }
		public string OpenPositionRolloverTimeToLate { get; private set; }
		public string ChangePasswordPopupTitle { get; private set; }
		public string DepositFundsWrongFigure { get; private set; }
		public string OpenPositionsPairsSelectedAsset { get; private set; }
		public string MainScreenIconAssetIndex { get; private set; }
		public string MainScreenIconBankingHistory { get; private set; }
		public string MainScreenIconMyAccount { get; private set; }
		public string MyAccountWithdrawalRequest { get; private set; }
		public string MainHotAssets { get; private set; }
		public string MyAccountPersonalDetailsEdit { get; private set; }
		public string NoTimeLeftToOpenPositionPrompt { get; private set; }
		public string MyAccountWithdrawalRequestSuccessful { get; private set; }
		public string MyAccountDepositSuccessful { get; private set; }
		/// <summary>
		/// These share their suffixes with the BankingHistory group above, but their values start
		/// with bankninghistory because the value is always the property's own name.
		/// </summary>
		public string BankningHistoryTransactionDetails { get; private set; }
		public string BankningHistoryTransactionDetailsCutomerName { get; private set; }
		public string BankningHistoryTransactionDetailsPaymentMethod { get; private set; }
		public string BankningHistoryTransactionDetailsType { get; private set; }
		public string BankningHistoryTransactionDetailsCurrencySign { get; private set; }
		public string BankningHistoryTransactionDetailsAmount { get; private set; }
		public string RolloverPositionWinning { get; private set; }
		public string TradeScreenPositionSellReload { get; private set; }
		public string TradeSessionExpired { get; private set; }
		public string UserStatusPendingPromptNotRegulationApproved { get; private set; }
		public string AllTransactions { get; private set; }
		public string AlreadyLoggedIn { get; private set; }
		public string DoubleUpInvestment { get; private set; }
		public string AcceptTermsError { get; private set; }
		/// <summary>
		/// Lower-casing also folds the capitals at the end of a name, so TransactionID is filled as
		/// transactionid.
		/// </summary>
		public string TransactionID { get; private set; }
		public string MainScreenTrade { get; private set; }
		public string MainScreenMyAssets { get; private set; }
		public string MainScreenOpenPositions { get; private set; }
		public string MainScreenExit { get; private set; }
		public string MainScreenExpiryChart { get; private set; }
		public string NoFutureTimeError { get; private set; }
		public string positionSold { get; private set; }
		public string positionRolloverSuccessful { get; private set; }
		public string GraphRate { get; private set; }
		public string GraphTime { get; private set; }
		public string birthdayAgeLimit { get; private set; }
		public string GraphOpen { get; private set; }
		public string GraphClose { get; private set; }
		public string GraphHigh { get; private set; }
		public string GraphLow { get; private set; }
		public string GraphCandleTime { get; private set; }
		public string MarketDirectionsCaption { get; private set; }
		public string FAQCaption { get; private set; }
		public string AccountNumber { get; private set; }
		public string Gender { get; private set; }
		public string Male { get; private set; }
		public string Female { get; private set; }
		public string NoTradingCaption { get; private set; }
		public string NoTradingCategoryCation { get; private set; }
		public string SessionLostError { get; private set; }
		public string BirthDayDay { get; private set; }
		public string BirthDayMonth { get; private set; }
		public string BirthDayYear { get; private set; }
		public string DoubleYourInvestment { get; private set; }
		public string ForceNewerVersion { get; private set; }
		public string PromptNewerVersion { get; private set; }
		public string selectFile { get; private set; }
		public string submit { get; private set; }
		public string EmployeePosition { get; private set; }
		public string EmploymentStatus { get; private set; }
		public string regulationWizardCompletedSuccessfuly { get; private set; }
		public string notRegulationApproved { get; private set; }
		public string employmentStatusStudent { get; private set; }
		public string employmentStatusRetired { get; private set; }
		public string employmentStatusEmployed { get; private set; }
		public string regulationCysecResidenceProof { get; private set; }
		public string noFileSelected { get; private set; }
		public string regulationCysecIdentityProof { get; private set; }
		public string regulationCysecPhase3 { get; private set; }
		public string regulationCysecPhase2 { get; private set; }
		public string NatureOfBusinessEmployed { get; private set; }
		public string fundSourcesStudent { get; private set; }
		public string fundSourcesRetired { get; private set; }
		public string Zip { get; private set; }
		public string Nationality { get; private set; }
		public string regulationCysecPhase1 { get; private set; }
		public string tabRegulation { get; private set; }
		/// <summary>
		/// The dyn_ names are already lower case, so FillNative stores each name unchanged; for
		/// example, dyn_q_30 stays dyn_q_30. Their declaration order does not matter, because each
		/// property is set independently.
		/// </summary>
		public string dyn_q_30 { get; private set; }
		public string dyn_a_43 { get; private set; }
		public string dyn_a_42 { get; private set; }
		public string dyn_a_41 { get; private set; }
		public string dyn_a_40 { get; private set; }
		public string dyn_q_29 { get; private set; }
		public string dyn_a_39 { get; private set; }
		public string dyn_a_38 { get; private set; }
		public string dyn_a_37 { get; private set; }
		public string dyn_a_36 { get; private set; }
		public string dyn_q_28 { get; private set; }
		public string dyn_a_35 { get; private set; }
		public string dyn_a_34 { get; private set; }
		public string dyn_q_27 { get; private set; }
		public string dyn_a_33 { get; private set; }
		public string dyn_a_32 { get; private set; }
		public string dyn_q_24 { get; private set; }
		public string dyn_a_31 { get; private set; }
		public string dyn_a_30 { get; private set; }
		public string dyn_q_15 { get; private set; }
		public string dyn_a_29 { get; private set; }
		public string dyn_a_28 { get; private set; }
		public string dyn_a_27 { get; private set; }
		public string dyn_a_26 { get; private set; }
		public string dyn_a_25 { get; private set; }
		public string dyn_q_14 { get; private set; }
		public string dyn_a_24 { get; private set; }
		public string dyn_a_23 { get; private set; }
		public string dyn_a_22 { get; private set; }
		public string dyn_a_21 { get; private set; }
		public string dyn_a_20 { get; private set; }
		public string dyn_a_19 { get; private set; }
		public string dyn_q_13 { get; private set; }
		public string dyn_a_16 { get; private set; }
		public string dyn_a_15 { get; private set; }
		public string dyn_a_14 { get; private set; }
		public string dyn_a_13 { get; private set; }
		public string dyn_a_12 { get; private set; }
		public string dyn_a_17 { get; private set; }
		/// <summary>
		/// Camel-case boundaries vanish in the filled value, so errorNetworkError holds
		/// errornetworkerror.
		/// </summary>
		public string errorNetworkError { get; private set; }
		public string errorCheckInternetConnection { get; private set; }
		public string errorServerGeneral { get; private set; }
		public string amount { get; private set; }
		public string amountNotNumber { get; private set; }
		public string amountRequired { get; private set; }
		public string billStatusIsLinkDown { get; private set; }
		public string billStatusIsNotFound { get; private set; }
		public string billStatusNoteFraudReported { get; private set; }
		public string billStatusNoteWasStackedWithoutCredit { get; private set; }
		public string billStatusPowerUpWithBillInChannel { get; private set; }
		public string billStatusSafeJam { get; private set; }
		public string billStatusStackerError { get; private set; }
		public string billStatusStackerOffOpen { get; private set; }
		public string billStatusUndeterminedAlarm { get; private set; }
		public string billStatusUnsafeJam { get; private set; }
		public string billStatusWrongAppVersion { get; private set; }
		public string billStatusWrongBadSserial { get; private set; }
		public string billStatusWrongCountryCode { get; private set; }
		public string billStatusWrongCurrencyVersion { get; private set; }
		public string birthdayInvalid { get; private set; }
		public string cannotRolloverCustomOption { get; private set; }
		public string cardNum { get; private set; }
		public string cardType { get; private set; }
		public string currencySign { get; private set; }
		public string customerName { get; private set; }
		public string cvvRequired { get; private set; }
		public string directionRequired { get; private set; }
		public string enterTheNumberThatShownInThePicture { get; private set; }
		public string error { get; private set; }
		public string expirationDateNotValid { get; private set; }
		public string genderRequired { get; private set; }
		public string invalidAsset { get; private set; }
		public string invalidAssetId { get; private set; }
		public string invalidPricedAssetRate { get; private set; }
		public string invalidWithdrawalAmount { get; private set; }
		public string maintenanceMessageText { get; private set; }
		public string maintenanceTitleText { get; private set; }
		public string maxAmount { get; private set; }
		public string newOptionIsTheOld { get; private set; }
		public string noFuturesExpiries { get; private set; }
		public string noTime { get; private set; }
		public string notLoggedIn { get; private set; }
		public string noTradeCustomer { get; private set; }
		public string notTradeableNow { get; private set; }
		public string optionTimeIsTooLate { get; private set; }
		public string passwordUpdated { get; private set; }
		public string paymentMethod { get; private set; }
		public string phoneNotNumber { get; private set; }
		public string repeatPasswordRequired { get; private set; }
		public string repeatPasswordNotEqual { get; private set; }
		public string riskSuspension { get; private set; }
		public string riskSuspentionActivated { get; private set; }
		public string serverError { get; private set; }
		public string serverErrorOccurred { get; private set; }
		public string showBalance { get; private set; }
		public string SumOfWithdrawalRequestsHigherThanBalanceCanWithdrawalUpTo { get; private set; }
		public string totalEstimatedProfits { get; private set; }
		/// <summary>
		/// A property named Type means that, inside this class, the bare name Type refers to this
		/// property rather than to System.Type. FillNative has to spell out System.Type for that
		/// reason.
		/// </summary>
		public string Type { get; private set; }
		public string validationLinkSent { get; private set; }
		public string withdrawalAmountHigherThanBalance { get; private set; }
		public string withdrawalAmountMustBePositive { get; private set; }
		public string withdrawalAmountRequired { get; private set; }
		public string withdrawalSuccessful { get; private set; }
		public string expiredRatesCaption { get; private set; }

	
		/// <summary>
		/// Leaves every property null. Call FillNative to give each one a value.
		/// </summary>
		public AppPlatformDownloadTerms()
		{
			
		}
		
		/// <summary>
		/// Overwrites whatever the properties currently hold, so calling it again resets every
		/// string property to its lower-cased name. GetProperties with no flags lists public
		/// instance and static properties in an unspecified order. That order is harmless here
		/// because each assignment stands alone.
		/// </summary>
		public void FillNative()
		{
		    // Spelled out as System.Type because the class's own Type property hides the bare
		    // name. GetType returns the runtime type, so a subclass's properties are included.
		    System.Type t = this.GetType();
		    foreach (PropertyInfo prop in t.GetProperties())
		    {
		        // Exact type match, so any property that is not of type string is left untouched.
		        if (prop.PropertyType != typeof(string))
		        {
		            continue;
		        }

                // ToLower uses the current culture's casing rules, so the stored text can vary
                // with that culture. The null index list fits these non-indexed properties.
                prop.SetValue(this, prop.Name.ToLower(), null);
		    }
		}
	}

#endregion
}
