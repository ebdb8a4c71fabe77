using System;
using Xunit;
namespace CyvoBex.Tests.Storage
{
  public class ProbeTmp
  {
    [Fact]
    public void Probe()
    {
      throw new Exception("ENTRY=" + System.Reflection.Assembly.GetEntryAssembly()?.Location + " APPDIR=" + Nortenia.Commons.IO.DirectoryUtility.GetAppDirectory().FullName + " BASE=" + AppDomain.CurrentDomain.BaseDirectory);
    }
  }
}
