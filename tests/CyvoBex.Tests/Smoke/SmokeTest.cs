using Xunit;
namespace CyvoBex.Tests.Smoke
{
  public class SmokeTest
  {
    [Fact]
    public void Runs() { Assert.True(true); }
  }
}
