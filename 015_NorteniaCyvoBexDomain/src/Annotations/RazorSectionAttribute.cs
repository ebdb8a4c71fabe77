using System;

namespace Nortenia.CyvoBex.Domain.Annotations
{
  /// <summary>
  /// ASP.NET MVC attribute. Indicates that a method (which must be an extension method for the HtmlHelper type) defines a content
  ///  section, so that a typical Html.Action() expression would be written with braces instead
  ///  of parenthesis (e.g. &lt;% Html.Section() {%>...&lt;%} %> ).
  /// </summary>
  [AttributeUsage(AttributeTargets.Method | AttributeTargets.Parameter, Inherited = true)]
  public sealed class RazorSectionAttribute : Attribute
  {
  }
}
