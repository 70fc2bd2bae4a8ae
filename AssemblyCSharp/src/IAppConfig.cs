/*
 * Declares the configuration the app reads: format strings, two timing values and a log level as
 * properties, plus lookups answered per game, graph type, product or language. It holds no values
 * itself, so each implementing class decides where they come from.
 */
using System.Collections.Generic;

namespace SharedCode
{
    /// <summary>
    /// The configuration values and lookups that the app reads through its model.
    /// </summary>
    public interface IAppConfig
    {
        string CalendarMonthFormat { get; }
        string DateOnlyFormat { get; }
        int PositionNoCancelTime { get; }
        int ConfirmationCountDownTime { get; }
        int LogLevel { get; }
        bool PreConfirmation(string gameName);
        bool IsCancelDisabled(string productName);
        IEnumerable<AppGraphTimeOption> GetTimeOptions(string gameId, string graphType);
        string GetOptionFormat(string gameId);
        string GetSelectedOptionFormat(string gameId);
        string GetAssetIndexUrl(string language);
        string GetFaqUrl(string language);
    }
}
