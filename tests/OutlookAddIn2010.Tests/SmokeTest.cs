using Xunit;
namespace OutlookAddIn2010.Tests
{
    public class SmokeTest
    {
        [Fact]
        public void Runs() { Assert.Equal(7, OutlookAddIn2010.Class.Utility.ApiVersionCompareTo("7.0.2.2", "7.0.2.1") * 7); }
    }
}
