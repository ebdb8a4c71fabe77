using System.Drawing;
using Nortenia.Commons.Value;

namespace Nortenia.CyvoBex.Domain.GameSystems
{
  /// <summary>
  /// A base GameSystem abstraction.
  /// 
  /// Consumers of the abstraction should not use has informed checks to provide different behaviour
  /// unless in the most dire situations. Instead the interface should be extended with new methods 
  /// or properties.
  /// 
  /// The default GameSystem should represent D&D 3rd edition in all important aspects.
  /// </summary>
  public class GameSystem : IGameSystem
  {
    /// <summary>
    /// Injected reference to the Current GameSystem.
    /// </summary>
    public static IGameSystem Current { get; set; }

    public NamedValueSet<Size> CharacterSizes { get; set; }

    /// <summary>
    /// Runs once before first use of GameSystem, so Current is never null unless a caller later
    /// assigns null.
    /// </summary>
    static GameSystem()
    {
      Current = new GameSystem {CharacterSizes = GetCharacterSizes()};
    }

    private static NamedValueSet<Size> GetCharacterSizes()
    {
      // Sizes are measured in map squares; the three smallest all take one square even though
      // several share it.
      var sizes = new[]
                    {
                      new NamedValue<Size>("Fine (10/square)", new Size(1, 1)),
                      new NamedValue<Size>("Diminutive (5/square)", new Size(1, 1)),
                      new NamedValue<Size>("Tiny (2/square)", new Size(1, 1)),
                      new NamedValue<Size>("Small (1 x 1)", new Size(1, 1)),
                      new NamedValue<Size>("Medium (1 x 1)", new Size(1, 1)),
                      new NamedValue<Size>("Large (2 x 2)", new Size(2, 2)),
                      new NamedValue<Size>("Huge (3 x 3)", new Size(3, 3)),
                      new NamedValue<Size>("Gargantuan (4 x 4)", new Size(4, 4)),
                      new NamedValue<Size>("Colossal (6 x 6)", new Size(6, 6))
                    };

      // Index 4 is Medium (1 x 1), used as the default size; reordering the array changes the
      // default.
      return new NamedValueSet<Size>( sizes, sizes[4] );
    }
  }
}
