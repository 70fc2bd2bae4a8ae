/*
 * Supplies a fixed set of app settings behind IAppConfig. Most members return hard-coded formats,
 * flags or numbers, and a few answer lookups keyed by game id, language or name. The constructor
 * fills the per-game format tables and the graph time-span lists once, and nothing in the class
 * changes them afterwards. Lookups read those tables and fall back to a default for unknown keys.
 * Time spans are built from millisecond constants held as long. Methods that take an argument but
 * return a constant ignore that argument.
 */
using System;
using System.Collections.Generic;
using SharedCode;

namespace AssemblyCSharp
{
    public class AppConfig : IAppConfig
    {
        #region Conststant Data

        /// <summary>
        /// Minute is 60,000, Hour 3,600,000 and Day 86,400,000. They are long so that products stay
        /// exact: 30 * Day is 2,592,000,000, which is above int.MaxValue of 2,147,483,647.
        /// </summary>
        private const long Minute = 60*1000;
        private const long Hour = 60*60*1000;
        private const long Day = 24*60*60*1000;

        #endregion

        #region Member Data

        /// <summary>
        /// Shared by every game. GetTimeOptions returns it whenever graphType is Candle, before any
        /// per-game lookup.
        /// </summary>
        private List<AppGraphTimeOption> mCandleGraphTimes;
        /// <summary>
        /// DefaultMoneyPolicyConfig hands out this same instance on every read.
        /// </summary>
        private AppMoneyPolicyConfig mDefaultMoneyPolicyConfig = new AppMoneyPolicyConfig(5, 2);

        /// <summary>
        /// Starts empty, and the class never adds to it. MoneyPolicyInfo returns this dictionary
        /// itself, so any entry a caller adds there is seen by later reads.
        /// </summary>
        private Dictionary<string, AppMoneyPolicyConfig> mMoneyPolicyConfigs =
            new Dictionary<String, AppMoneyPolicyConfig>();

        /// <summary>
        /// Per-game format strings keyed by game id. Both tables get the same two keys and values
        /// in the constructor, and a lookup in either falls back to mDefaultOptionFormat for any
        /// other id.
        /// </summary>
        private Dictionary<string, string> mOptionFormat = new Dictionary<string, string>();
        private Dictionary<string, string> mSelectedOptionFormat = new Dictionary<string, string>();
        private string mDefaultOptionFormat = "HH:mm";
        /// <summary>
        /// Empty, so PersonalDetailsReadOnly answers true for every name. Only an entry stored as
        /// false would make it return false.
        /// </summary>
        private Dictionary<string, bool> mPersonalDetailsReadOnly = new Dictionary<string, bool>();
        /// <summary>
        /// Maps game id to graph time options. The Default key is the fallback GetTimeOptions uses
        /// for unknown ids, so it must stay present or that lookup throws KeyNotFoundException.
        /// </summary>
        private Dictionary<string, List<AppGraphTimeOption>> mGraphTimes = new Dictionary<string, List<AppGraphTimeOption>>();
        #endregion

        #region Constructor

        public AppConfig()
        {
            mOptionFormat.Add("binary", "HH:mm");
            mOptionFormat.Add("longTerm", "dd/MM/yy HH:mm");

            mSelectedOptionFormat.Add("binary", "HH:mm");
            mSelectedOptionFormat.Add("longTerm", "dd/MM/yy HH:mm");

            // Each option pairs a label with a span built from the constants above. For example,
            // 30 * Minute is 1,800,000 and 12 * Hour is 43,200,000.
            List<AppGraphTimeOption> binaryGraphTimes = new List<AppGraphTimeOption>();
            binaryGraphTimes.Add(new AppGraphTimeOption("30m", 30 * Minute, "m"));
            binaryGraphTimes.Add(new AppGraphTimeOption("1h", Hour, "m"));
            binaryGraphTimes.Add(new AppGraphTimeOption("2h", 2 * Hour, "m"));
            binaryGraphTimes.Add(new AppGraphTimeOption("4h", 4 * Hour, "m"));
            binaryGraphTimes.Add(new AppGraphTimeOption("8h", 8 * Hour, "h"));
            binaryGraphTimes.Add(new AppGraphTimeOption("12h", 12 * Hour, "h"));

            // Default and binary point to the same list object, so a change made through one key
            // shows under the other.
            mGraphTimes.Add("Default", binaryGraphTimes);
            mGraphTimes.Add("binary", binaryGraphTimes);

            // The candle spans widen from one hour (3,600,000) to 30 days (2,592,000,000).
            mCandleGraphTimes = new List<AppGraphTimeOption>();
            mCandleGraphTimes.Add(new AppGraphTimeOption("M", Hour, "m"));
            mCandleGraphTimes.Add(new AppGraphTimeOption("H", 2 * Day, "h"));
            mCandleGraphTimes.Add(new AppGraphTimeOption("D", 30 * Day, "d"));

            // Long-term spans run from 2 days to 7 days, where 7 * Day is 604,800,000.
            List<AppGraphTimeOption> longTermGraphTimes = new List<AppGraphTimeOption>();
                 
	    longTermGraphTimes.Add(new AppGraphTimeOption("2d", 2 * Day, "h"));
            longTermGraphTimes.Add(new AppGraphTimeOption("3d", 3 * Day, "h"));
            longTermGraphTimes.Add(new AppGraphTimeOption("4d", 4 * Day, "h"));
            longTermGraphTimes.Add(new AppGraphTimeOption("5d", 5 * Day, "d"));
            longTermGraphTimes.Add(new AppGraphTimeOption("6d", 6 * Day, "d"));
            longTermGraphTimes.Add(new AppGraphTimeOption("7d", 7 * Day, "d")); 
  
            mGraphTimes.Add("longTerm", longTermGraphTimes);
        }

        #endregion

        #region IAppConfig implementation

        public float AssetRetryTime
        {
            get { return 10f; }
        }

        public string CountDownFormat
        {
            get { return "mm:ss"; }
        }

        public string DefaultCurrency
        {
            get { return "USD"; }
        }

        public int PositionNoCancelTime
        {
            get { return 2000; }
        }

        public int PositionCancelTime
        {
            get { return 3000; }
        }

        public int DefaultCurrencyTailDigits
        {
            get { return 2; }
        }

        public string SplitSimpleDateFormat
        {
            // The embedded newline puts the yyyy-MM-dd part on one line and the HH:mm part on the
            // next.
            get { return "yyyy-MM-dd\nHH:mm"; }
        }

        public string SplitSimpleDateWithSecondsFormat
        {
            get { return "yyyy-MM-dd\nHH:mm:ss"; }
        }

        public string SimpleDateFormat
        {
            get { return "yyyy-MM-dd HH:mm"; }
        }

        public string DateOnlyFormat
        {
            get { return "yyyy-MM-dd"; }
        }

        public string ConfirmationDialogTimeFormat
        {
            // h:mm tt gives a 12-hour clock with its AM/PM designator inside brackets, followed by
            // day, abbreviated month name and two-digit year. The month name and designator follow
            // the formatting culture.
            get { return "(h:mm tt) d-MMM-yy"; }
        }

        public int SellReloadtime
        {
            get { return 3 * 1000; }
        }

        public AppMoneyPolicyConfig DefaultMoneyPolicyConfig
        {
            get { return mDefaultMoneyPolicyConfig; }
        }

        public IDictionary<string, AppMoneyPolicyConfig> MoneyPolicyInfo
        {
            get { return mMoneyPolicyConfigs; }
        }

        #endregion

        #region Class Methods

        /// <summary>
        /// Returns the format stored for gameId, or HH:mm otherwise. A null gameId makes
        /// Dictionary.TryGetValue throw ArgumentNullException.
        /// </summary>
        public string GetSelectedOptionFormat(string gameId)
        {
            string result = null;

            if (mSelectedOptionFormat.TryGetValue(gameId, out result))
            {
                return result;
            }

            return mDefaultOptionFormat;
        }

        /// <summary>
        /// Same lookup as GetSelectedOptionFormat, but against mOptionFormat. With the
        /// constructor's entries, both tables map binary to HH:mm and longTerm to dd/MM/yy HH:mm,
        /// so the two methods agree for every id.
        /// </summary>
        public string GetOptionFormat(string gameId)
        {
            string result = null;

            if (mOptionFormat.TryGetValue(gameId, out result))
            {
                return result;
            }

            return mDefaultOptionFormat;
        }

        /// <summary>
        /// Picks the list in two steps. First, graph type Candle wins whatever the gameId is.
        /// Otherwise gameId selects a per-game list, with Default as fallback. For example,
        /// longTerm with a non-Candle type gives the 2d to 7d list, and an unknown id gives the 30m
        /// to 12h list. Callers receive the stored list itself, not a copy.
        /// </summary>
        public IEnumerable<AppGraphTimeOption> GetTimeOptions(string gameId, string graphType)
        {
            // Ordinal, case-sensitive comparison. Because it runs before any dictionary access, a
            // null gameId is harmless on this path.
            if (graphType == "Candle")
            {
                return mCandleGraphTimes;
            }

            List<AppGraphTimeOption> result;

            // Reached only for non-Candle types. A null gameId throws ArgumentNullException here.
            if (!mGraphTimes.TryGetValue(gameId, out result))
            {
                result = mGraphTimes["Default"];
            }

            return result;
        }

        public string CalendarMonthFormat
        {
            get { return "MMM yyyy"; }
        }

        /// <summary>
        /// A name that is missing from the table counts as read-only. Only an entry stored as false
        /// returns false.
        /// </summary>
        public bool PersonalDetailsReadOnly(string name)
        {
            bool isReadOnly;

            if (!mPersonalDetailsReadOnly.TryGetValue(name, out isReadOnly))
            {
                return true;
            }

            return isReadOnly;
        }

        #endregion

        public string WithdrawlPaymentMethod
        {
            get { return "creditCard"; }
        }

        public string ExpiryDateFormat
        {
            get { return "HH:mm:ss"; }
        }

        /// <summary>
        /// Chooses by exact, case-sensitive language code. cn gets the zh-hans path, zh gets the
        /// zh-hant path, and anything else, null included, gets the unprefixed path. GetFaqUrl
        /// below applies the same mapping.
        /// </summary>
        public string GetAssetIndexUrl(string language)
        {
            if (language == "cn")
            {
                return "http://content.example/zh-hans/asset-index-json/";
            }
			
            if (language == "zh")
            {
                return "http://content.example/zh-hant/asset-index-json/";
            }
            
			return "http://content.example/asset-index-json/";
        }

        public string GetFaqUrl(string language)
        {
            if (language == "cn")
            {
                return "http://content.example/zh-hans/faq-json/";
            }
			
            if (language == "zh")
            {
                return "http://content.example/zh-hant/faq-json/";
            }

            return "http://content.example/faq-json/";
        }

        public bool HasAssetIndex
        {
            get
            {
                return true;
            }
        }

        public bool HasFaq
        {
            get
            {
                return true;
            }
        }

        public string PercentFormat
        {
            get
            {
                // Composite format with no digits after the point, so the value is rounded to a
                // whole number. For example, 12.6 becomes 13 before the percent sign.
                return "{0:0.}%";
            }
        }

        /// <summary>
        /// This is an iterator, and it ignores the language argument. Each enumeration builds three
        /// new entries, always in the same order.
        /// </summary>
        public IEnumerable<AppSyndicationDataObject> GetAvailableSyndications(string language)
        {
            yield return new AppSyndicationDataObject("NBC", "http://feeds.nbcnews.com/feeds/topstories");
            yield return new AppSyndicationDataObject("CBC" , "http://rss.cbc.ca/lineup/topstories.xml");
            yield return new AppSyndicationDataObject("Reuters", "http://feeds.reuters.com/reuters/topNews");
        }

        public string PasswordAuthUrl
        {
            get { return string.Empty; }
        }

        public string GetCurrentSkin(string locale)
        {
            return "Default";
        }

        public string GetTermsUrl(string locale)
        {
            return string.Empty;
        }

        public string RegulationForCustomerId(string id)
        {
            return "http://platform.example/appProxy/platform.html";
        }

        public bool AllowNonRegulator
        {
            get { return true; }
        }

        public string GraphShortDateFormat
        {
            get { return "HH:mm"; }
        }

        public string GraphLongDateFormat
        {
            // The time comes first, then a newline and a carriage return, then day/month, so a
            // line break separates the two parts.
            get { return "HH:mm\n\rdd/MM"; }
        }

        /// <summary>
        /// IsGameVisible, IsDisabled, IsCancelDisabled, HasDepositType, IsRtl and PreConfirmation
        /// all ignore their argument and give the same answer for every input.
        /// </summary>
        public bool IsGameVisible(string name)
        {
            return true;
        }

        public string MinVersion
        {
            get { return "0.0.0"; }
        }

        public string DialogVersion
        {
            get { return "0.0.0"; }
        }

        public bool IsDisabled(string productName)
        {
            return false;
        }

        public bool IsCancelDisabled(string productName)
        {
            return false;
        }

        public bool HasDepositType(string depositeTypeName)
        {
            return false;
        }

        public bool IsRtl(string language)
        {
            return false;
        }

        public string ForceCurrency
        {
            get { return null; }
        }

        public int ForcedCountryCode
        {
            get { return -1; }
        }

        /// <summary>
        /// yield break gives an empty sequence rather than null, so callers can enumerate it
        /// without a null check.
        /// </summary>
        public IEnumerable<KeyValuePair<string, string>> ForcedExtraFields
        {
            get { yield break; }
        }

        public string ForcedBirthdayFormat
        {
            get { return null; }
        }

        public int ConfirmationCountDownTime
        {
            get { return 3; }
        }

        public bool PreConfirmation(string gameName)
        {
            return true;
        }

        public bool ShowBankingHistory
        {
            get { return true; }
        }

        public bool AllowLanguageSelect
        {
            get { return true; }
        }

        public bool AllowLanguageByIP
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// A comma-separated list whose cn and zh entries match the special cases in
        /// GetAssetIndexUrl and GetFaqUrl.
        /// </summary>
        public string OverrideSupportedLanguages
        {
            get { return "en,cn,zh"; }
        }

        public string CampaignId
        {
            get { return null; }
        }

        public string SubCampaignId
        {
            get { return null; }
        }

        public string NewVersionUrl
        {
            get { return string.Empty; }
        }

        public bool ForcedLoginScreen
        {
            get { return false; }
        }

        public bool ShowNewAccountBirthday
        {
            get { return true; }
        }

        public bool ShowNewAccountGender
        {
            get { return true; }
        }

        public bool ShowNewAccountPersonalId
        {
            get { return false; }
        }

        public bool ShowAcceptTerms
        {
            get { return true; }
        }

        public bool ShowCandle
        {
            get { return false; }
        }

        public string UnsecureDepositeRedirect
        {
            get { return null; }
        }

        public string GetPlatformUrl(string name)
        {
            return null;
        }

        public string GetActionUrl(string name)
        {
            return null;
        }

        public int LogLevel
        {
            get { return 1; }
        }

        public string ForceWebLoginUrl
        {
            get { return string.Empty; }
        }

    }
}
