/*
 * Checks how terms appear as text. Main-screen labels must show English words rather than raw
 * keys. Resource-linked labels must format their arguments, show an unknown key as given, and
 * refresh when a new language loads.
 */
using System.Collections.Generic;
using AssemblyCSharp;
using Xunit;

namespace Tests
{
    public class TermsTests
    {
        /// <summary>
        /// Supplies one key mapped to a short format string, so reloaded text is easy to tell from
        /// the default.
        /// </summary>
        class Language : IGameLanguageResource
        {
            public IDictionary<string, string> LoadStrings()
            {
                return new Dictionary<string, string> { { "sumofwithdrawalrequestshigherthanbalancecanwithdrawalupto", "Up to {0}" } };
            }
        }

        [Fact]
        public void MainScreenShowsTermsAsEnglishText()
        {
            using (var t = new TestApp())
            {
                var birthday = t.Find<GUIBirthdayField>("Birthday");
                // Opening the month drop-down adds the month names to the shown labels.
                t.Click(birthday.Month.InnerItem.mDropDownButton);
                var shown = t.Labels();
                foreach (var text in new[] { "Day", "Month", "Year", "January", "August", "Date", "Asset", "All assets", "Edit" })
                {
                    Assert.Contains(text, shown);
                }
                // A raw key such as this must never reach the screen.
                Assert.DoesNotContain("birthdayday", shown);
            }
        }

        [Fact]
        public void LinksFormatTheirTextAndReadItAgainWhenStringsLoad()
        {
            using (var t = new TestApp())
            {
                var label = t.Find<GUIErrorLabel>("ErrorLabel").Lable;
                label.SetResourceText(t.App.NativeTerms.downloadApp.SumOfWithdrawalRequestsHigherThanBalanceCanWithdrawalUpTo, (object)"$100");
                Assert.EndsWith("you can withdraw up to $100", label.Text);
                label.SetResourceText("no such key");
                Assert.Equal("no such key", label.Text);
                // Links the label again so the language switch below has a label to refresh.
                label.SetResourceText(t.App.NativeTerms.downloadApp.SumOfWithdrawalRequestsHigherThanBalanceCanWithdrawalUpTo, (object)"$100");

                int loaded = 0;
                t.App.TermsLoaded += () => loaded++;
                // SetLanguage loads the new strings, reformats the linked label with its stored
                // "$100" argument and fires TermsLoaded exactly once.
                t.App.ResourceManager.SetLanguage(new Language());
                Assert.Equal("Up to $100", label.Text);
                Assert.Equal(1, loaded);

                label.SetRichText(new GUITextSpan("edit", UnityEngine.Color.white));
                // A rich span is wrapped in a color tag holding the color as RGBA hex, so white
                // gives FFFFFFFF.
                Assert.Equal("<color=#FFFFFFFF>edit</color>", label.Text);
            }
        }
    }
}
