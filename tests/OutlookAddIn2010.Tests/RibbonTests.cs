/*
 * Checks the ribbon that ThisAddIn hands out: its markup for each Outlook window type, and the
 * callbacks of the archive button and group.
 */
using Xunit;

namespace OutlookAddIn2010.Tests
{
    public class RibbonTests
    {
        [Fact]
        public void ExplorerGetsTheGroupAndButtonWithTheCompany()
        {
            var ribbon = TestEnv.Ribbon();
            var xml = ribbon.GetCustomUI("Microsoft.Outlook.Explorer");
            Assert.Contains("Zaldarix", xml);
            // The placeholder must be replaced, not just joined by the name.
            Assert.DoesNotContain("$COMPANY", xml);
            Assert.Equal("", ribbon.GetCustomUI("Microsoft.Outlook.Mail.Read"));
            Assert.Equal("Mail archive", ribbon.MaButton_GetLabel(null));
            Assert.Equal("Mail archive", ribbon.MaButton_GetSuperTip(null));
            Assert.NotNull(ribbon.MaButton_GetImage(null));
            Assert.True(ribbon.MaGroup_GetVisible(null));
        }
    }
}
