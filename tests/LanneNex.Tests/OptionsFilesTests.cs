using System;
using System.IO;
using CSharpAPI5;
using Xunit;

namespace LanneNex.Tests
{
    public class OptionsFilesTests : IClassFixture<MainWindow>
    {
        readonly MainWindow w;
        public OptionsFilesTests(MainWindow w) { this.w = w; }

        // J16: an option changed in the grid is written to options.txt at once and is back after a load.
        [Fact]
        public void OptionChangeIsSavedAndRestored()
        {
            TestEnv.WorkFolder();
            w.Ui(() => Form1.InO.BetOpt.VIRTUAL_WALLET_UK = 1234.5);
            Assert.Contains("1234.5", File.ReadAllText("options.txt"));
            w.Ui(() => { Form1.InO.BetOpt.VIRTUAL_WALLET_UK = 1; Form1.LoadNewOptions("options.txt"); });
            Assert.Equal(1234.5, Form1.InO.BetOpt.VIRTUAL_WALLET_UK);
        }
    }
}
