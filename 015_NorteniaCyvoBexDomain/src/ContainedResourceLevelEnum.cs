namespace Nortenia.CyvoBex.Domain
{
  /// <summary>
  /// Containment levels of domain objects above the ordinary level 0. DomainObjectSet lists lower
  /// levels first, so ordinary objects come before the containers that hold them.
  /// </summary>
  public enum ContainedResourceLevelEnum
  {
    Game = 1
  }
}
