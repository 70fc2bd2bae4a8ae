/*
 * Filters server forex positions against the valid forex rules, sorts them newest first and judges
 * expiry against the connection's clock. It also defines a holder for a chosen rule with a derived
 * contract size, and two money-change policies for stop-loss and take-profit. FilterPositions
 * rebuilds both the rule table and the position list on every call, so InternalPositions reflects
 * only the latest call. The take-profit policy subscribes to the stop-loss policy's Changed event
 * and rescales its range and step from the stop-loss value. For that reason the stop-loss policy
 * must exist first and is passed in. Both policies move their value through Add, Decrease and
 * Input, and render it with the connection's currency sign.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace AssemblyCSharp
{
    public class AppForexPositionFilter : PositionFilterBase , IPositionUpdatable
    {
        /// <summary>
        /// Used only for the current time in IsPositionExpired; FilterPositions reads customer data
        /// from the connection passed to it instead.
        /// </summary>
        IPlatformConnection mConnection;
        AppForexGame mGame;

        /// <summary>
        /// Keyed by rule id and refilled on every FilterPositions call, so rules from an earlier
        /// call never linger.
        /// </summary>
        Dictionary<string, AppPlatformForexRule> mForexRules = new Dictionary<string, AppPlatformForexRule>();
        List<AppPlatformPositionBase> mPositions = new List<AppPlatformPositionBase>();

        public AppForexPositionFilter(AppForexGame game, IPlatformConnection connection)
        {
            mGame = game;
            mConnection = connection;
        }

        public override void Clear()
        {
            ClearCache();
            mPositions.Clear();
        }
        public override void FilterPositions(IPlatformConnection connection, AppPlatformData platform, AppPlatformCustomerData data)
        {
            // Clearing first means every early return below leaves an empty list rather than
            // positions from an earlier call.
            mPositions.Clear();

            if( platform == null || platform.data == null )
            {
                return;
            }

            if( data == null || data.data == null || platform.data.forexRules == null || data.data.forexPositions == null )
            {
                return;
            }

            var type = "regular";
            if (connection.CustomerData != null && connection.CustomerData.data != null && connection.CustomerData.data.customers != null && connection.CustomerData.data.customers.Length > 0 )
            {
                var customer = connection.CustomerData.data.customers[0];

                var vipGroup = customer.VIPGroup;
                if (vipGroup != null)
                {
                    type = vipGroup;
                }
            }
            type = type.ToLower();

            // Dictionary.Add throws ArgumentException on a repeated id, so two valid rules sharing
            // an id end the run with the position list still empty.
            mForexRules.Clear();
            foreach( var rule in platform.data.forexRules )
            {
                // Invalid rules are logged and left out of the table, so positions that point at
                // them are dropped further down.
                if( !rule.IsValid() )
                {
                    if( rule.id != null )
                        GameLogger.ErrorLog("Invalid forex rule from server " + rule.id);
                    else
                        GameLogger.ErrorLog("Invalid forex rule from server without id");
                }
                else
                {
                    mForexRules.Add(rule.id, rule);
                }
            }

            foreach( var pos in data.data.forexPositions )
            {
                // Positions need a start and an end time, an id and a rule id, since sorting, expiry
                // and lookup depend on them.
                if ( !pos.startDateTimestamp.HasValue || !pos.endDateTimestamp.HasValue || pos.id == null || pos.ruleId == null  )
                {
                    if (pos.id != null)
                        GameLogger.ErrorLog("missing arguments on position " + pos.id);
                    else
                        GameLogger.ErrorLog("missing arguments on a position with no id");
                    continue;
                }

                AppPlatformForexRule rule;
                // Positions whose rule is unknown or was rejected as invalid are dropped without a
                // log entry, unlike positions with missing fields.
                if( !mForexRules.TryGetValue(pos.ruleId, out rule) )
                {
                    continue;
                }

                mPositions.Add(pos);
            }

            // Sorts with this object as the comparer; List.Sort is unstable, so positions with
            // equal start times may come out in any order.
            mPositions.Sort(this);
        }

        protected override int PositionComparison(AppPlatformPositionBase a, AppPlatformPositionBase b)
        {
            // Newest first: positive when b started later. Both positions must be forex positions
            // with a start timestamp.
            return ((AppPlatfromForexPosition)b).startDateTimestamp.Value.CompareTo(((AppPlatfromForexPosition)a).startDateTimestamp.Value);
        }

        /// <summary>
        /// A non-forex position or one lacking either timestamp counts as expired. Otherwise only
        /// the end time matters, and the comparison is strict: when now equals the converted end
        /// time, the position is already expired.
        /// </summary>
        public override bool IsPositionExpired(AppPlatformPositionBase position)
        {
            var pos = position as AppPlatfromForexPosition;
            if( pos == null )
            {
                return true;
            }

            if( !pos.startDateTimestamp.HasValue || !pos.endDateTimestamp.HasValue )
            {
                return true;
            }

            var now = mConnection.Time.UtcNow;
            if ( now < GameCommon.UnixTimeStampToDateTime(pos.endDateTimestamp.Value) )
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Yields null both for a position of another type and for a forex position without an id.
        /// </summary>
        public override string PositionID(AppPlatformPositionBase position)
        {
            var pos = position as AppPlatfromForexPosition;
            if( pos == null || pos.id == null )
            {
                return null;
            }
            return pos.id;
        }

        public override IEnumerable<AppPlatformPositionBase> InternalPositions
        {
            get
            {
                return mPositions;
            }
        }

        public void UpdatePositionLimit(AppForexUpdatePositionLimitRequestData request,
            Action<AppForexUpdatePositionLimitRequestData> callback)
        {
            throw new NotSupportedException();
        }
    }

    public class AppForexSelection
    {
        /// <summary>
        /// ContractSize truncates toward zero through the int cast, e.g. MaxInvestment 12.5 with
        /// leverage 3 gives 37.5 and so 37.
        /// </summary>
        public AppForexSelection(AppPlatformForexRule rule, decimal maxProfit, decimal maxInvestment, int leverage)
        {
            this.Rule = rule;
            this.Leverage = leverage;
            this.MaxInvestment = maxInvestment;
            this.MaxProfit = maxProfit;
            this.ContractSize = (int)(this.MaxInvestment * leverage);
        }

        public AppPlatformForexRule Rule { get; private set; }
        public decimal MaxProfit { get; private set; }
        public decimal MaxInvestment { get; private set; }
        public int Leverage { get; private set; }
        public int ContractSize { get; private set; }
    }

    /// <summary>
    /// Offers a fixed list of stop-loss amounts taken from the rule's stopLossRange string. An
    /// index walks this list, and the value is always one of the amounts, or 0 when the list is
    /// empty.
    /// </summary>
    public class AppForexStopLossPolicy : IGameMoneyChangePolicy
    {
        AppPlatformForexRule mRule;
        AppMainModel mMainModel;
        string mFormat;
        decimal[] mAmounts;
        /// <summary>
        /// The setter raises Changed only when the value really differs; the take-profit policy
        /// rescales itself on this event.
        /// </summary>
        decimal mValue
        {
            get
            {
                return __mValue;
            }
            set
            {
                if( __mValue != value )
                {
                    __mValue = value;
                    if( this.Changed != null )
                    {
                        this.Changed();
                    }
                }
            }
        }
        decimal __mValue;
        int mIndex;

        public event Action RefreshRequired;
        public event Action Changed;

        public AppForexStopLossPolicy(AppMainModel mainModel, AppPlatformForexRule rule, decimal multiplier, decimal min)
        {
            mRule = rule;
            mMainModel = mainModel;
            mFormat = GameCommon.TailDigitsToFormatOmit(2);
            var stopLossRange = GameCommon.StringToDecimalArray(mRule.stopLossRange);
            // Amounts are filtered against min before scaling, so min compares unscaled amounts: a
            // range of 10, 20, 50 with min 15 and multiplier 2 gives 40 and 100.
            this.mAmounts = stopLossRange.Where(amount => amount >= min).ToArray();
            for( var i = 0; i < mAmounts.Length; ++i )
            {
                mAmounts[i] *= multiplier;
            }
            // Starts at the first amount; with an empty list SetValue yields 0.
            mIndex = 0;
            SetValue();
        }
        decimal SetValue()
        {
            if( mIndex >= 0 && mIndex < mAmounts.Length )
            {
                this.mValue = mAmounts[mIndex];
            }
            else
            {
                mValue = 0;
            }
            return mValue;
        }
        /// <summary>
        /// BinarySearch assumes mAmounts is sorted ascending. A miss gives the complement of the
        /// next larger position, so input rounds up, and anything past the end clamps to the last
        /// amount. With 40 and 100, input 60 gives index 1 (100), 10 gives 40, and 500 gives 100.
        /// An empty array ends at index -1, which SetValue turns into 0.
        /// </summary>
        int FindIndex(decimal value)
        {
            var index = System.Array.BinarySearch<decimal>(mAmounts, value);
            if( index < 0 )
            {
                index = ~index;
            }
            if( index >= mAmounts.Length )
            {
                index = mAmounts.Length - 1;
            }
            return index;
        }
        public decimal Add()
        {
            // On an empty list Math.Min gives -1, so the value stays 0.
            mIndex = Math.Min(mAmounts.Length - 1, mIndex + 1);
            return SetValue();
        }
        public decimal Decrease()
        {
            mIndex = Math.Max(0, mIndex - 1);
            return SetValue();
        }
        public decimal GetValue()
        {
            return mValue;
        }
        public decimal Input(decimal input)
        {
            mIndex = FindIndex(input);
            return SetValue();
        }
        /// <summary>
        /// A leading currency sign is stripped and an empty remainder counts as 0; anything else is
        /// parsed with the current culture.
        /// </summary>
        public bool TryParseString(string value, out decimal res)
        {
            GameLogger.DebugLog("parse value", value);
            if (value.StartsWith(mMainModel.Connection.CurrencySign))
            {
                value = value.Substring(mMainModel.Connection.CurrencySign.Length);
                GameLogger.DebugLog("new value to parse", value);
            }
            if( value.Length == 0 )
            {
                res = 0;
                return true;
            }
            return decimal.TryParse(value, out res);
        }
        public string ValueToString(decimal value)
        {
            // Prefixes the currency sign to the value formatted with the format string built in
            // the constructor.
            return mMainModel.Connection.CurrencySign + string.Format(mFormat, value);
        }
    }

    /// <summary>
    /// Keeps the take-profit on a grid that runs from stop times minTakeProfit to stop times
    /// maxTakeProfit. The grid spacing is stop times the exit-rate step, and all grid points are
    /// counted from the minimum.
    /// </summary>
    public class AppForexTakeProfitPolicy : IGameMoneyChangePolicy
    {
        IGameMoneyChangePolicy mStopLossPolicy;
        AppPlatformForexRule mRule;
        AppMainModel mMainModel;
        decimal mCurrentValue
        {
            get
            {
                return __mCurrentValue;
            }
            set
            {
                if( __mCurrentValue != value )
                {
                    __mCurrentValue = value;
                    if( this.Changed != null )
                    {
                        this.Changed();
                    }
                }
            }
        }
        decimal __mCurrentValue;
        decimal mMinRange;
        decimal mMaxRange;
        decimal mStepSize;
        string mFormat;
        decimal mStep;
        decimal mExitRateStep;

        public event Action RefreshRequired;
        public event Action Changed;

        /// <summary>
        /// Both rule take-profit bounds must be set, since .Value throws on null. With a stop of
        /// 40, bounds 1.5 and 3 and a step factor 0.25, the range is 60 to 120 with step 10, and
        /// the value starts at 60.
        /// </summary>
        public AppForexTakeProfitPolicy(AppMainModel mainModel, AppPlatformForexRule rule, IGameMoneyChangePolicy stoploss, decimal exitRateStepPrecentage)
        {
            mMainModel = mainModel;
            mFormat = GameCommon.TailDigitsToFormatOmit(2);
            mExitRateStep = exitRateStepPrecentage;
            mRule = rule;
            mStopLossPolicy = stoploss;
            mStopLossPolicy.Changed += StopLossChanged;
            var stop = mStopLossPolicy.GetValue();
            mMinRange = stop * mRule.minTakeProfit.Value;
            mMaxRange = stop * mRule.maxTakeProfit.Value;
            // A zero stop-loss gives a zero step, which leaves the value at the minimum.
            mStep = stop * mExitRateStep ;
            mCurrentValue = mMinRange;
        }
        void ClampValue()
        {
            if (mCurrentValue < mMinRange)
                mCurrentValue = mMinRange;
            if (mCurrentValue > mMaxRange)
                mCurrentValue = mMaxRange;
        }
        /// <summary>
        /// The cast truncates the step count toward zero, so values snap down onto the grid above
        /// the minimum. Out-of-range results are then clamped. With range 60 to 120 and step 10: 87
        /// gives 80, 130 gives 120, and 50 (Decrease from 60) gives -1 step, so 50, clamped back to
        /// 60.
        /// </summary>
        decimal TrimValueAndSet(decimal value)
        {
            var steps = mStep == 0 ? 0 : (int) ((value - mMinRange)/ mStep);
            mCurrentValue = mMinRange + steps * mStep;
            ClampValue();
            return mCurrentValue;
        }
        /// <summary>
        /// Keeps the number of steps above the minimum across a stop-loss change. At 80 (2 steps),
        /// a stop change from 40 to 100 gives range 150 to 300 and step 25, so the value becomes
        /// 200. RefreshRequired is raised even when the value itself did not change.
        /// </summary>
        void StopLossChanged()
        {
            // The step count must be taken from the old grid, before mMinRange and mStep are
            // replaced below.
            var currentSteps = mStep == 0 ? 0 : (int)((mCurrentValue - mMinRange) / mStep);
            var stop = mStopLossPolicy.GetValue();
            mMinRange = stop * mRule.minTakeProfit.Value;
            mMaxRange = stop * mRule.maxTakeProfit.Value;
            mStep = stop * mExitRateStep;
            mCurrentValue = mMinRange + currentSteps * mStep;
            ClampValue();
            if( this.RefreshRequired != null )
            {
                this.RefreshRequired();
            }
        }

        public decimal Add()
        {
            return TrimValueAndSet(mCurrentValue + mStep);
        }
        public decimal Decrease()
        {
            return TrimValueAndSet(mCurrentValue - mStep);
        }
        public decimal GetValue()
        {
            return mCurrentValue;
        }
        public decimal Input(decimal input)
        {
            return TrimValueAndSet(input);
        }
        public bool TryParseString(string value, out decimal res)
        {
            // Same parsing rules as the stop-loss policy: strip a leading currency sign, treat
            // empty as 0, otherwise parse with the current culture.
            if (value.StartsWith(mMainModel.Connection.CurrencySign))
            {
                value = value.Substring(mMainModel.Connection.CurrencySign.Length);
            }
            if( value.Length == 0 )
            {
                res = 0;
                return true;
            }
            return decimal.TryParse(value, out res);
        }
        public string ValueToString(decimal value)
        {
            return mMainModel.Connection.CurrencySign + string.Format(mFormat, value);
        }
    }
}
