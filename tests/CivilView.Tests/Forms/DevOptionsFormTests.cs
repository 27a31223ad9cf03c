using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Autodesk.Civil.CivilView;
using Xunit;

namespace CivilView.Tests
{
    public class DevOptionsFormTests
    {
        // Every static bool of AppGlobals; the form shows each in the check box "_chk" + its name.
        private static readonly PropertyInfo[] Settings = typeof(AppGlobals)
            .GetProperties(BindingFlags.Public | BindingFlags.Static)
            .Where(p => p.PropertyType == typeof(bool)).ToArray();

        private static string[] Names(Func<int, bool> on) =>
            Settings.Where((p, i) => on(i)).Select(p => p.Name).ToArray();

        private static void SetGlobals(Func<int, bool> on)
        {
            for (int i = 0; i < Settings.Length; i++)
                Settings[i].SetValue(null, on(i));
        }

        private static string[] GlobalsOn() =>
            Settings.Where(p => (bool)p.GetValue(null)).Select(p => p.Name).ToArray();

        private static CheckBox Box(Form form, string setting) => FormDriver.Field<CheckBox>(form, "_chk" + setting);

        private static string[] BoxesOn(Form form) =>
            Settings.Where(p => Box(form, p.Name).Checked).Select(p => p.Name).ToArray();

        private static void WithGlobalsRestored(Action test)
        {
            var saved = Settings.Select(p => (bool)p.GetValue(null)).ToArray();
            try { test(); }
            finally { SetGlobals(i => saved[i]); }
        }

        [Fact]
        public void EachBoxShowsItsOwnSetting_AndClosingWritesEachBoxBack()
        {
            Assert.Equal(13, Settings.Length);
            WithGlobalsRestored(() =>
            {
                // One setting on at a time, then every box flipped before Close(): a box that shows or
                // writes another setting than its own, or is not written back, shows up.
                for (int k = 0; k < Settings.Length; k++)
                {
                    SetGlobals(i => i == k);
                    using (var form = new DevOptionsForm())
                    {
                        Assert.Equal(Names(i => i == k), BoxesOn(form));
                        form.Show();
                        foreach (var p in Settings)
                            Box(form, p.Name).Checked = p != Settings[k];
                        form.Close();
                    }
                    Assert.Equal(Names(i => i != k), GlobalsOn());
                }
            });
        }

        [Fact]
        public void OkClosesTheDialogAndSavesTheEdits()
        {
            WithGlobalsRestored(() =>
            {
                SetGlobals(i => i % 2 == 0);
                var edited = new[] { nameof(AppGlobals.CommandLineOutput), nameof(AppGlobals.IncludeProfilePVIData) };
                using (var form = new DevOptionsForm())
                {
                    // OK closes the modal dialog by its DialogResult, and closing saves the edits made before.
                    var result = FormDriver.ShowDialogDriven(form, () =>
                    {
                        foreach (var name in edited)
                            Box(form, name).Checked ^= true;
                        FormDriver.Field<Button>(form, "_btnOK").PerformClick();
                    });
                    Assert.Equal(DialogResult.Cancel, result);
                }
                Assert.Equal(Names(i => (i % 2 == 0) != edited.Contains(Settings[i].Name)), GlobalsOn());
            });
        }

        [Fact]
        public void FullChecksAndMinimalClearsTheSevenIncludeBoxes_TheDialogClosesAndSavesTheChoice()
        {
            bool IsInclude(int i) => Settings[i].Name.StartsWith("Include", StringComparison.Ordinal);
            Assert.Equal(7, Settings.Where((p, i) => IsInclude(i)).Count());
            WithGlobalsRestored(() =>
            {
                // Mixed start, so Full has boxes to check and Minimal has boxes to clear; the six general
                // settings keep their state. Shown modally, as the callers show it.
                foreach (var (button, include) in new[] { ("_btnFull", true), ("_btnMinimal", false) })
                {
                    SetGlobals(i => i % 2 == 0);
                    using (var form = new DevOptionsForm())
                    {
                        var result = FormDriver.ShowDialogDriven(form, () => FormDriver.Field<Button>(form, button).PerformClick());
                        Assert.Equal(DialogResult.Cancel, result);
                    }
                    Assert.Equal(Names(i => IsInclude(i) ? include : i % 2 == 0), GlobalsOn());
                }
            });
        }
    }
}
