/*
 * Exercises the options and registration dialogs by calling their private button handlers through
 * reflection and then reading RegistrySettings, which these tests change for real. Options
 * accepted with OK are read back by a newly created OptionsForm, while Cancel leaves the stored
 * values alone. Clearing the logo takes effect only on OK. Registration must reject a key with
 * non-digits and a wrong numeric key, each with its own message, and leave the stored company name
 * and registration as they were.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Xunit;
using static TelveDex.Tests.TestSupport;

namespace TelveDex.Tests
{
    public class SettingsTests
    {
        [Fact]
        public void optionsSavedOnOKComeBackAndCancelDropsEdits()
        {
            // A new OptionsForm fills its fields from the stored settings, which the read-back
            // below relies on.
            OptionsForm options = new OptionsForm();
            ((TextBox)field(options, "CompanyName")).Text = "Acme Inspections";
            ((TextBox)field(options, "CompanyEIN")).Text = "12-3456789";
            ((TextBox)field(options, "InspectorCredentials")).Text = "Licensed Inspector #42";
            ((PictureBox)field(options, "CompanyLogo")).Image = blankPicture(Color.Navy);
            call(options, "OKButton_Click", null, EventArgs.Empty);

            // A fresh form is created so the values shown must come from storage, not from the
            // first form's fields.
            options = new OptionsForm();
            Assert.Equal("Acme Inspections", ((TextBox)field(options, "CompanyName")).Text);
            Assert.Equal("12-3456789", RegistrySettings.CompanyEIN);
            Assert.Equal("Licensed Inspector #42", ((TextBox)field(options, "InspectorCredentials")).Text);
            Assert.Equal(Color.Navy.ToArgb(), ((Bitmap)((PictureBox)field(options, "CompanyLogo")).Image).GetPixel(3, 3).ToArgb());
            // The picture went to CompanyLogo only; the credentials logo stays empty.
            Assert.Null(RegistrySettings.InspectorCredentialsLogo);

            call(options, "ClearLogoButton_Click", null, EventArgs.Empty);
            ((TextBox)field(options, "CompanyName")).Text = "Changed";
            // Cancel must discard both the cleared logo and the renamed company.
            call(options, "CancelButton_Click", null, EventArgs.Empty);
            Assert.Equal("Acme Inspections", RegistrySettings.CompanyName);
            Assert.NotNull(RegistrySettings.CompanyLogo);

            options = new OptionsForm();
            call(options, "ClearLogoButton_Click", null, EventArgs.Empty);
            call(options, "OKButton_Click", null, EventArgs.Empty);
            Assert.Null(RegistrySettings.CompanyLogo);
        }

        [Fact]
        public void registerRefusesNonNumericAndWrongKeys()
        {
            // Storing a known company name first lets the end of the test check that the failed
            // attempts did not replace it with the name typed below.
            RegistrySettings.CompanyName = "Acme Inspections";
            using (DialogAnswerer answerer = new DialogAnswerer())
            {
                RegisterForm register = new RegisterForm();
                TextBox name = (TextBox)field(register, "txtCompanyName");
                TextBox key = (TextBox)field(register, "txtRegistrationKey");
                name.Text = "Other Company";

                // A key with letters is refused by the digits check, and the key box is emptied.
                key.Text = "12ab";
                call(register, "btnOK_Click", null, EventArgs.Empty);
                Assert.Equal("Registration Key Invalid: Registration Keys contain only numbers (0-9).  Please try again.", answerer.Seen[0]);
                Assert.Equal("", key.Text);

                // A key of digits only that is still wrong gives a different message, the second
                // dialog recorded.
                key.Text = "12345";
                call(register, "btnOK_Click", null, EventArgs.Empty);
                Assert.StartsWith("Registration Key Invalid: The Registration Key you entered is invalid.", answerer.Seen[1]);

                Assert.Equal("Acme Inspections", RegistrySettings.CompanyName);
                Assert.Equal("", RegistrySettings.RegistrationKey);
                Assert.False(RegistrySettings.Registered);
            }
        }
    }
}
