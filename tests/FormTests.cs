/*
 * Covers form validation on the test screen. A required field row flags itself and shows a
 * missing-fields message until text is typed into it. The card, card-expiry and birthday
 * validators are built directly over fields and combos, and each writes the first problem it finds
 * into a shared error label. The last check gives a validator its own day combo, so an impossible
 * date can be seen failing.
 */
using System;
using System.Linq;
using AssemblyCSharp;
using Xunit;

namespace Tests
{
    public class FormTests
    {
        [Fact]
        public void EmptyFieldRowShowsMissingFieldsUntilTextIsTyped()
        {
            using (var t = new TestApp())
            {
                var row = t.Find<GUIFormInputErrorField>("FormField");
                t.Click(row.DataInput);
                // Return in the empty input triggers the check, and the next frame shows the
                // error.
                t.Player.Execute("key Return");
                t.Player.Frames(1);
                Assert.True(row.IsError);
                Assert.Contains("Please fill in all fields", t.Labels());

                t.Click(row.DataInput);
                t.Player.Type("abc");
                t.Player.Frames(1);
                Assert.False(row.IsError);
                Assert.DoesNotContain("Please fill in all fields", t.Labels());
            }
        }

        [Fact]
        public void ValidatorsReportTheFirstMissingOrWrongInput()
        {
            using (var t = new TestApp())
            {
                var app = t.App;
                var font = app.Resources.FormInputErrorFieldFont;
                var error = new GUILabel(app, "Error", string.Empty, font);
                var number = new GUIField(app, "Number", font);
                var cvv = new GUIField(app, "Cvv", font);
                // ErrorRaised carries the error key, here missingfields, while the label gets the
                // readable text.
                var card = new GUICreditCardInputValidator(app, number, cvv, error, 0);
                string raised = null;
                card.ErrorRaised += (s, e) => raised = ((AssemblyCSharp.ErrorEventArgs)e).Error;
                card.Apply();
                Assert.Equal("missingfields", raised);
                Assert.Equal("Please fill in all fields", error.Text);
                // A dash makes the number invalid even with a good CVV; digits alone pass, and
                // then a letter in the CVV fails instead.
                number.Text = "4111-1111";
                cvv.Text = "123";
                card.Apply();
                Assert.Equal("Please enter a valid card number", error.Text);
                number.Text = "41111111";
                cvv.Text = "1a3";
                card.Apply();
                Assert.Equal("Please enter a valid CVV", error.Text);
                cvv.Text = "123";
                card.Apply();
                Assert.True(card.IsValid());

                var combo = t.Find<GUIFormInputErrorCombo>("FormCombo").DataInput;
                var birthday = t.Find<GUIBirthdayField>("Birthday");
                // Year and month come from the birthday field, and with nothing chosen the expiry
                // is invalid.
                var expiration = new GUICardExpirationInputValidator(app, birthday.Year, birthday.Month, error, 0);
                expiration.Apply();
                Assert.False(expiration.IsValid());

                // The age validator checks on selection with no Apply call: index 0 in every combo
                // reads as under 18, and year index 30 makes it valid.
                var age = new GUIBirthdayInputValidator(app, birthday.Day, birthday.Month, birthday.Year, error, 0);
                birthday.Day.SelectAndInvoke(0);
                birthday.Month.SelectAndInvoke(0);
                birthday.Year.SelectAndInvoke(0);
                Assert.Equal("You must be 18 or older", error.Text);
                birthday.Year.SelectAndInvoke(30);
                Assert.True(age.IsValid());
                // The same year and month then also pass the expiry check.
                expiration.Apply();
                Assert.True(expiration.IsValid());

                // Checked on its own day list, the 31st of April is no date.
                var day = GUICombobox.CreateOpenAccount(app, "Day");
                day.Items.SetItems(ListItemCreator.FromStrings(app, Enumerable.Range(1, 31).Select(i => i.ToString()).ToArray(), app.Resources.CreateAccountComboFontWhite), false);
                // The validator is not kept in a variable; building it is what hooks the new day
                // combo's selections.
                new GUIBirthdayInputValidator(app, day, birthday.Month, birthday.Year, error, 0);
                birthday.Month.SelectAndInvoke(3);
                day.SelectAndInvoke(30);
                Assert.Equal("Please enter a valid birthday", error.Text);
            }
        }
    }
}
