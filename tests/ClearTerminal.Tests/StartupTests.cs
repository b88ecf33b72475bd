using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace ClearTerminal.Tests
{
    public class StartupTests
    {
        [Fact]
        public void MainWindowStartsWithoutConnectionAndAppliesTheSettingsArgument()
        {
            MainForm form = UiHost.Form;
            Assert.Equal("No connection", UiHost.Ui(() => UiHost.Get<Label>(form, "StatusLabel").Text));
            Assert.False(UiHost.Ui(() => UiHost.Get<ComboBox>(form, "CommandBox").Enabled));
            Assert.Equal(25, form.maxCommandHistoryCount);
            Assert.Contains("startup command", UiHost.Ui(() => UiHost.Get<ComboBox>(form, "CommandBox").Items.Cast<object>().Select(o => o.ToString()).ToList()));
        }
    }
}
