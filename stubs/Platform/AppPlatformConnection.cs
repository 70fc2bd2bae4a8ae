// Stands in for the trading platform, which is a server and is not rebuilt: it keeps its data in
// Platform.xml beside this file and answers each request in process, on a later frame.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Xml.Serialization;

namespace AssemblyCSharp
{
    public class AppPlatformConnection : IPlatformConnection
    {
        private AppPlatformFile mFile;
        private AppPlatformTime mTime;
        private long mRequestId;
        private int mNextPositionId = 1000;

        public event EventHandler OnInitialized;

        /// <summary>
        /// Loads the data at once; OnInitialized is raised on the next frame, once the screens had
        /// the chance to subscribe.
        /// </summary>
        public AppPlatformConnection()
        {
            var path = Path.Combine(AppContext.BaseDirectory, "Platform", "Platform.xml");
            using (var stream = File.OpenRead(path))
            {
                mFile = (AppPlatformFile)new XmlSerializer(typeof(AppPlatformFile)).Deserialize(stream);
            }
            mTime = new AppPlatformTime(TimeSpan.FromMinutes(mFile.TimeZoneOffsetMinutes));
            MiniTimer.Add(0, Initialized, null);
        }

        private void Initialized(object state)
        {
            if (OnInitialized != null)
            {
                OnInitialized(this, EventArgs.Empty);
            }
        }

        public IGameTime Time
        {
            get { return mTime; }
        }

        public string CurrencySign
        {
            get { return mFile.CurrencySign; }
        }

        public string LabelName
        {
            get { return mFile.LabelName; }
        }

        public AppPlatformData PlatformData
        {
            get { return mFile.PlatformData; }
        }

        public AppPlatformCustomerData CustomerData
        {
            get { return mFile.CustomerData; }
        }

        public IEnumerable<AppPlatformAssetData> GetAllAssets(string game)
        {
            var assets = new List<AppPlatformAssetData>();
            foreach (var asset in mFile.Assets)
            {
                if (game == null || asset.game == game)
                {
                    assets.Add(asset);
                }
            }
            return assets;
        }

        public void TakePosition(AppTakePositionData data, Action<AppTakePositionData> callback)
        {
            Request(() =>
            {
                data.Errors = TakePositionError(data);
                if (data.Errors == null)
                {
                    data.Position = NewPosition(data);
                }
                callback(data);
            });
        }

        public void CancelPosition(AppPlatformPositionBase position, Action<string> callback)
        {
            Request(() =>
            {
                var open = FindOpenPosition(position.id);
                if (open == null)
                {
                    callback("The position is not open.");
                    return;
                }
                var body = mFile.CustomerData.data;
                if (open is AppPlatfromForexPosition)
                {
                    body.forexPositions.Remove((AppPlatfromForexPosition)open);
                }
                else
                {
                    body.binaryPositions.Remove((AppPlatformBinaryPosition)open);
                }
                callback(null);
            });
        }

        public void DoubleUp(AppDoubleUpRequest request, Action<AppDoubleUpRequest> callback)
        {
            Request(() =>
            {
                var open = FindOpenPosition(request.Position.id) as AppPlatformBinaryPosition;
                if (open == null)
                {
                    request.Errors = "The position is not open.";
                }
                else if (open.doubled)
                {
                    request.Errors = "The position was already doubled.";
                }
                else
                {
                    open.amount = open.amount * 2;
                    open.doubled = true;
                }
                callback(request);
            });
        }

        /// <summary>
        /// Daily candles ("Candle", "d") of the asset: open is the day before's rate, close the
        /// day's rate, Time the day at 00:00 UTC, for each day at or after RequestTime minutes
        /// before now.
        /// </summary>
        public void RequestGraphData(AppGraphDataRequest request, Action<AppGraphDataRequest> callback)
        {
            Request(() =>
            {
                var rates = request.Asset == null ? null : FindRates(request.Asset.name);
                if (rates == null || request.GraphType != "Candle" || request.TimeUnit != "d")
                {
                    request.Error = rates == null ? "Unknown asset." : "Only daily candles are served.";
                    callback(request);
                    return;
                }
                var now = mTime.UtcNow;
                var from = now.AddMinutes(-request.RequestTime);
                var candles = new List<AppPlatformCandleInfo>();
                for (int i = 1; i < rates.Length; ++i)
                {
                    var day = now.Date.AddDays(i - (rates.Length - 1));
                    if (day >= from)
                    {
                        candles.Add(new AppPlatformCandleInfo(day, rates[i - 1], rates[i]));
                    }
                }
                var series = new AppPlatformCandleSeries[] { new AppPlatformCandleSeries(candles) };
                request.Result = new AppGraphDataResult(new AppPlatformCandleGraphDataObject(series));
                callback(request);
            });
        }

        /// <summary>
        /// Marks the request sent, and answers it on the next frame, marked as answered.
        /// </summary>
        private void Request(Action answer)
        {
            var id = ++mRequestId;
            TimeMeasurement.ServerRequestSent(id);
            MiniTimer.Add(0, state =>
            {
                TimeMeasurement.ServerResponsed(id);
                answer();
            }, null);
        }

        private string TakePositionError(AppTakePositionData data)
        {
            if (FindAsset(data.GameName, data.AssetName) == null)
            {
                return "Unknown asset " + data.AssetName + ".";
            }
            if (data.Amount <= 0)
            {
                return "The amount must be more than 0.";
            }
            if (data.GameName == "forex")
            {
                var rule = FindRule(data.RuleId);
                if (rule == null || !rule.IsValid())
                {
                    return "Unknown forex rule " + data.RuleId + ".";
                }
            }
            return null;
        }

        private AppPlatformPositionBase NewPosition(AppTakePositionData data)
        {
            var body = mFile.CustomerData.data;
            AppPlatformPositionBase position;
            if (data.GameName == "forex")
            {
                var forex = new AppPlatfromForexPosition();
                forex.ruleId = data.RuleId;
                body.forexPositions.Add(forex);
                position = forex;
            }
            else
            {
                var binary = new AppPlatformBinaryPosition();
                body.binaryPositions.Add(binary);
                position = binary;
            }
            var start = new DateTimeOffset(mTime.UtcNow).ToUnixTimeMilliseconds();
            position.id = (mNextPositionId++).ToString(CultureInfo.InvariantCulture);
            position.assetName = data.AssetName;
            position.amount = data.Amount;
            position.up = data.Up;
            position.startDateTimestamp = start;
            position.endDateTimestamp = start + mFile.PositionMinutes * 60000L;
            return position;
        }

        private AppPlatformAssetData FindAsset(string game, string name)
        {
            foreach (var asset in mFile.Assets)
            {
                if (asset.game == game && asset.name == name)
                {
                    return asset;
                }
            }
            return null;
        }

        private AppPlatformForexRule FindRule(string id)
        {
            foreach (var rule in mFile.PlatformData.data.forexRules)
            {
                if (rule.id == id)
                {
                    return rule;
                }
            }
            return null;
        }

        /// <summary>
        /// The position with that id if the platform holds it and it has not ended yet, else null.
        /// </summary>
        private AppPlatformPositionBase FindOpenPosition(string id)
        {
            var body = mFile.CustomerData.data;
            var positions = new List<AppPlatformPositionBase>();
            positions.AddRange(body.forexPositions);
            positions.AddRange(body.binaryPositions);
            foreach (var position in positions)
            {
                if (position.id == id)
                {
                    if (position.endDateTimestamp.HasValue && mTime.UtcNow < GameCommon.UnixTimeStampToDateTime(position.endDateTimestamp.Value))
                    {
                        return position;
                    }
                    return null;
                }
            }
            return null;
        }

        private decimal[] FindRates(string asset)
        {
            foreach (var rates in mFile.Rates)
            {
                if (rates.asset == asset)
                {
                    return Array.ConvertAll(rates.values.Split(','), s => decimal.Parse(s, CultureInfo.InvariantCulture));
                }
            }
            return null;
        }
    }
}
