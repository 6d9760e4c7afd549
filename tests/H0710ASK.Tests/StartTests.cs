using System.IO;
using Xunit;

namespace H0710ASK.Tests
{
    public class StartTests
    {
        [Fact]
        public void StartShowsTheDialogAndExitSavesTheOperator()
        {
            TestDb.Reset();
            TestApp.Settings();
            File.Delete(TestApp.DefinitionFile);
            string title = null, header = null;
            TestApp.Run(dlg =>
            {
                title = dlg.Text;
                header = dlg.CntHP.mcntHP_NAME[0];
                dlg.glngIni担当者 = 42;
            });
            Assert.Equal("H0710ASK棚卸差異表", title);
            Assert.Equal("棚卸差異表(更新前)", header);
            Assert.True(File.Exists(TestApp.DefinitionFile));
        }
    }
}
