using Xunit;
namespace TGAS12.Tests
{
    public class SmokeTests
    {
        [Fact]
        public void Forms()
        {
            PriviMex.Dati.Language = 0;
            new PriviMex.About().Dispose();
        }
    }
}
