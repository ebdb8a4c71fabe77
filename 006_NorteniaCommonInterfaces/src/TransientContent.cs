/*
 * A Content with a fixed spec of owner "LOCAL", type Unknown and an empty uri. Its constructor
 * overrides the default IsValueDisposable of true with the caller's choice.
 */
namespace Nortenia.CommonInterfaces
{
  public class TransientContent<T> : Content<T> where T : class
  {
    public TransientContent(T value, bool isValueDisposable)
      : base(new ContentSpec("LOCAL", ContentType.Unknown, string.Empty), value)
    {
      IsValueDisposable = isValueDisposable;
    }
  }
}
