/*
 * Exercises the material rule editor dialog. It opens showing a mask's values and its texts from
 * the resource file. OK with a valid mask closes it and returns a new mask built from the edited
 * controls. Cancel closes it and hands back the mask it was given. OK with an empty or badly
 * formed mask shows an error box and keeps the dialog open. Controls are reached through their
 * private fields, and the form is shown non-modally so that button clicks run their handlers
 * before returning.
 */
using System.Globalization;
using System.Resources;
using System.Windows.Forms;
using Autodesk.Civil.CivilView;
using Autodesk.CVE.Data.Civil;
using Xunit;

namespace CivilView.Tests
{
    public class MaterialRuleEditorFormTests
    {
        // The texts of 001's Resources/Global.resx, read apart from the form's Localizer.
        private static readonly ResourceManager Global =
            new ResourceManager("Autodesk.Civil.CivilView.Resources.Global", typeof(MaterialRuleEditorForm).Assembly);

        /// <summary>
        /// Reads the text in the invariant culture, so the expectation comes from the neutral
        /// resources whatever culture the test runs under. A missing or empty key fails here rather
        /// than being compared as null.
        /// </summary>
        private static string Res(string key)
        {
            var text = Global.GetString(key, CultureInfo.InvariantCulture);
            Assert.False(string.IsNullOrEmpty(text), "no resource text " + key);
            return text;
        }

        private static T C<T>(Form form, string name) where T : class => FormDriver.Field<T>(form, name);

        /// <summary>
        /// A layer rule with mask "ROAD*", material 12, tiling 2.5 by 0.75 and comment "road top".
        /// </summary>
        private static MaterialMask Road() => new MaterialMask("ROAD*", "layer", 12, 2.5, 0.75, "road top");

        [Fact]
        public void ShowsTheMaskWithTheResourceTexts()
        {
            using (var form = new MaterialRuleEditorForm(Road()))
            {
                Assert.Equal(Res("UIMaterialRuleEditCaption"), form.Text);
                foreach (var (control, key) in new[]
                {
                    ("_btnOK", "UIMaterialRuleEditButtonOK"),
                    ("_btnCancel", "UIMaterialRuleEditButtonCancel"),
                    ("_gbComment", "UIMaterialRuleEditGroupComment"),
                    ("_gbRule", "UIMaterialRuleEditGroupRule"),
                    ("_gbSettings", "UIMaterialRuleEditGroupSettings"),
                    ("_labelMask", "UIMaterialRuleEditLabelMask"),
                    ("_labelMaterialId", "UIMaterialRuleEditLabelMaterialID"),
                    ("_labelRuleType", "UIMaterialRuleEditLabelRuleType"),
                    ("_labelUTile", "UIMaterialRuleEditLabelUTile"),
                    ("_labelVTile", "UIMaterialRuleEditLabelVTile"),
                })
                    Assert.Equal(Res(key), C<Control>(form, control).Text);

                // The match type goes in as "layer" but is expected in the combo box as "LAYER",
                // so the form shows it in upper case.
                Assert.Equal("LAYER", C<ComboBox>(form, "_cbTypes").SelectedItem);
                Assert.Equal("ROAD*", C<TextBox>(form, "_tbMask").Text);
                // NumericUpDown.Value is a decimal, which is why the expected values carry the m
                // suffix.
                Assert.Equal(12m, C<NumericUpDown>(form, "_nudMaterialId").Value);
                Assert.Equal(2.5m, C<NumericUpDown>(form, "_nudUTile").Value);
                Assert.Equal(0.75m, C<NumericUpDown>(form, "_nudVTile").Value);
                Assert.Equal("road top", C<TextBox>(form, "_tbComment").Text);
            }
        }

        [Fact]
        public void OkWithAValidMask_ClosesAndGivesANewMaskWithTheEditedValues()
        {
            var original = Road();
            using (var form = new MaterialRuleEditorForm(original))
            {
                bool closed = false;
                form.FormClosed += (s, e) => closed = true;
                // Shown non-modally, so PerformClick on OK runs the handler and closes the form
                // before the call returns. The FormClosed flag records that.
                form.Show();
                C<TextBox>(form, "_tbMask").Text = "PIPE#";
                C<ComboBox>(form, "_cbTypes").SelectedItem = "SUBASSEMBLY";
                C<NumericUpDown>(form, "_nudMaterialId").Value = 40;
                C<NumericUpDown>(form, "_nudUTile").Value = 3.25m;
                // A negative V tiling is accepted, as the expected -1.5 in the result shows.
                C<NumericUpDown>(form, "_nudVTile").Value = -1.5m;
                C<TextBox>(form, "_tbComment").Text = "pipes";
                C<Button>(form, "_btnOK").PerformClick();

                Assert.True(closed);
                Assert.False(form.GotCanceled);
                var mask = form.Mask;
                // OK builds a fresh mask from the controls, and the mask passed in keeps its old
                // text.
                Assert.NotSame(original, mask);
                Assert.Equal(("PIPE#", "SUBASSEMBLY", 40, 3.25, -1.5, "pipes"),
                    (mask.Mask, mask.MatchType, mask.Properties.MaterialId, mask.Properties.UMapRepeat,
                     mask.Properties.VMapRepeat, mask.Comment));
                Assert.Equal("ROAD*", original.Mask);
            }
        }

        [Fact]
        public void Cancel_ClosesAndKeepsTheMaskThatCameIn()
        {
            var original = Road();
            using (var form = new MaterialRuleEditorForm(original))
            {
                bool closed = false;
                form.FormClosed += (s, e) => closed = true;
                form.Show();
                C<TextBox>(form, "_tbMask").Text = "PIPE#";
                C<NumericUpDown>(form, "_nudMaterialId").Value = 40;
                C<Button>(form, "_btnCancel").PerformClick();

                Assert.True(closed);
                Assert.True(form.GotCanceled);
                // Cancel discards the edits, and Mask still returns the very object that was
                // passed in.
                Assert.Same(original, form.Mask);
            }
        }

        /// <summary>
        /// An empty mask and a mask containing a semicolon each fail with their own message key.
        /// </summary>
        [Theory]
        [InlineData("", "MsgRuleMissingMask")]
        [InlineData("ROAD;PIPE", "MsgRuleContainsInvalidCharacters")]
        public void OkWithABadMask_ShowsTheErrorAndLeavesTheDialogOpen(string badMask, string messageKey)
        {
            var original = Road();
            using (var form = new MaterialRuleEditorForm(original))
            {
                bool closed = false;
                form.FormClosed += (s, e) => closed = true;
                form.Show();
                try
                {
                    C<TextBox>(form, "_tbMask").Text = badMask;
                    // The error box is modal, so a timer running inside its loop finds and closes
                    // it. The helper returns null if no box appeared.
                    var shown = FormDriver.ClickExpectingMessageBox(form, C<Button>(form, "_btnOK"));

                    Assert.NotNull(shown);
                    Assert.Contains(Res(messageKey), shown.Texts);
                    // The error box uses the dialog's own caption. The message text must be among
                    // the strings the box holds.
                    Assert.Equal(Res("UIMaterialRuleEditCaption"), shown.Caption);
                    Assert.False(closed);
                    Assert.True(form.Visible);
                    Assert.False(form.GotCanceled);
                    Assert.Same(original, form.Mask);
                    Assert.Equal(badMask, C<TextBox>(form, "_tbMask").Text);
                }
                finally
                {
                    // Closing in finally keeps a failed assertion from leaving the shown form
                    // open.
                    form.Close();
                }
            }
        }
    }
}
