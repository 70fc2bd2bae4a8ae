/*
 * Reads the app's loaded config through its time option, URL and date format lookups, and checks
 * the values it gives for known and unknown game names.
 */
using System.Linq;
using Xunit;

namespace Tests
{
    public class ConfigTests
    {
        [Fact]
        public void LooksUpTimeOptionsUrlsAndFormatsAsTheAppReadsThem()
        {
            using (var t = new TestApp())
            {
                var config = t.App.Model.Config;

                var candle = config.GetTimeOptions("longTerm", "Candle").ToList();
                Assert.Equal(new[] { "M", "H", "D" }, candle.Select(o => o.Caption));
                // 30 × 86400000 ms is 30 days, the duration of the D option.
                Assert.Equal(30 * 86400000L, candle[2].DurationMs);
                // Assert.Same shows that an unknown game gets the very same Candle list object as
                // longTerm, not a copy with equal values.
                Assert.Same(config.GetTimeOptions("longTerm", "Candle"), config.GetTimeOptions("nosuchgame", "Candle"));
                var unknown = config.GetTimeOptions("nosuchgame", "Line").ToList();
                // Unlike Candle, an unknown game's Line options differ from the longTerm ones
                // checked below.
                Assert.Equal(new[] { "30m", "1h", "2h", "4h", "8h", "12h" }, unknown.Select(o => o.Caption));
                Assert.Equal(new[] { "m", "m", "m", "m", "h", "h" }, unknown.Select(o => o.Unit));
                // 1800000 ms is 30 minutes, matching the 30m caption.
                Assert.Equal(1800000L, unknown[0].DurationMs);
                var longTerm = config.GetTimeOptions("longTerm", "Line").ToList();
                Assert.Equal(new[] { "2d", "3d", "4d", "5d", "6d", "7d" }, longTerm.Select(o => o.Caption));
                Assert.Equal(7 * 86400000L, longTerm[5].DurationMs);

                // Language code cn maps to a zh-hans path segment, zh maps to zh-hant, and en adds
                // no language segment; the asset index and FAQ URLs follow the same rule.
                Assert.Equal("http://content.example/zh-hans/asset-index-json/", config.GetAssetIndexUrl("cn"));
                Assert.Equal("http://content.example/zh-hant/asset-index-json/", config.GetAssetIndexUrl("zh"));
                Assert.Equal("http://content.example/asset-index-json/", config.GetAssetIndexUrl("en"));
                Assert.Equal("http://content.example/zh-hans/faq-json/", config.GetFaqUrl("cn"));
                Assert.Equal("http://content.example/zh-hant/faq-json/", config.GetFaqUrl("zh"));
                Assert.Equal("http://content.example/faq-json/", config.GetFaqUrl("en"));

                // longTerm formats include the date while forex shows only the time, and both
                // lookups agree for these two games.
                Assert.Equal("dd/MM/yy HH:mm", config.GetOptionFormat("longTerm"));
                Assert.Equal("HH:mm", config.GetOptionFormat("forex"));
                Assert.Equal("dd/MM/yy HH:mm", config.GetSelectedOptionFormat("longTerm"));
                Assert.Equal("HH:mm", config.GetSelectedOptionFormat("forex"));
            }
        }
    }
}
