using System;

namespace Nortenia.CyvoBex.Domain.Annotations
{
  /// <summary>
  /// ASP.NET MVC attribute. If applied to a parameter, indicates that the parameter is an MVC action name
  /// </summary>
  /// <example><code>
  /// public ActionResult Foo() {}
  /// public ActionResult Bar(string url, [AspMvcAction] string anotherAction) 
  /// {
  ///   RedirectToAction(anotherAction);
  /// }
  /// </code></example>
  [AttributeUsage(AttributeTargets.Property | AttributeTargets.Parameter)]
  public sealed class AspMvcActionSelectorAttribute : Attribute
  {
  }
}
