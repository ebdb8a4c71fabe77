using System;

namespace Nortenia.CyvoBex.Domain.Annotations
{
  /// <summary>
  /// <para>ASP.NET MVC attribute. If applied to a parameter of a markup extension 
  /// (an html helper method, or another method that returns a Html-formatted data), 
  /// indicates that the parameter represents a collection of Html attributes.</para>
  /// </summary>
  [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Parameter, Inherited = true)]
  public sealed class HtmlElementAttributesAttribute : Attribute
  {

    /// <summary>
    /// Parameterless form leaves Name unset, so Name is null here despite its NotNull mark; callers
    /// reading Name must allow for that.
    /// </summary>
    public HtmlElementAttributesAttribute() { }

    /// <summary>
    /// <para>Marks a param to be treated as a collection of Html attributes for a specific Html element.</para>
    /// </summary>
    /// <param name="name"> The name of the Html element.</param>
    public HtmlElementAttributesAttribute([NotNull] string name)
    {
      Name = name;
    }

    [NotNull]
    public string Name
    {
      get;
      // Private setter fixes Name at construction; the attribute cannot be renamed after it is
      // applied.
      private set;
    }
  }

  /// <summary>
  /// ASP.NET MVC attribute. Allows to set a value of a concrete Html attribute for a parameter of 
  /// a markup extension method. You need to specify the name of the Html attribute.
  /// </summary>
  [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Parameter, Inherited = true)]
  public sealed class HtmlAttributeValueAttribute : Attribute
  {
    /// <summary>
    /// <para>Describes a specific Html attribute of a markup extension helper method's parameter.</para>
    /// </summary>
    /// <param name="name"> The name of the Html attribute.</param>
    public HtmlAttributeValueAttribute([NotNull] string name)
    {
      Name = name;
    }

    [NotNull]
    public string Name
    {
      get;
      // Private setter makes Name constant once the attribute is built, so one instance always
      // describes the same Html attribute.
      private set;
    }
  }
}
