/*
 * Exercises dice notation and rolling through DicePool: parsing notation and writing it back,
 * rejecting malformed notation, drawing values from the project's RandomNumberGenerator policy,
 * and computing totals through evaluators and selectors. Most rolls go through the Roll helper,
 * which appends a SumDiceEvaluator so a total exists. Tests that rely on the pool's own finishing
 * evaluator or sort order roll the pool directly. The random-number test swaps a process-wide
 * policy and restores it in finally so later rolls are not seeded.
 */
using System;
using System.Collections.Specialized;
using System.Linq;
using Nortenia.Commons.Util;
using Nortenia.CyvoBex.Dice;
using Nortenia.CyvoBex.Dice.Evaluators;
using Nortenia.CyvoBex.Dice.Selectors;
using Xunit;

namespace CyvoBex.Tests.Dice
{
  /// <summary>
  /// Through DicePool and below: DiceRoll holds a WPF field and cannot load under Mono.
  /// </summary>
  public class DiceTests
  {
    /// <summary>
    /// The colour-scheme suffix written after a pool's dice when the notation names none; notation
    /// that names its own scheme keeps it, as the second case shows.
    /// </summary>
    private const string Colors = "{colorScheme=#FFF5F5F5/#FF8B0000}";

    /// <summary>
    /// The written form must parse back to itself. It normalises the input: "d20" gains a count of
    /// 1, "d%" becomes d100, a trailing "&gt;" becomes "Sort High-to-Low", and keyword case changes
    /// ("KEEP" to "keep", "explode" to "Explode").
    /// </summary>
    [Theory]
    [InlineData("3d6+2", "3d6" + Colors + "+2")]
    [InlineData("4d6{colorScheme=#FFFF0000/#FF000000} drop lowest", "4d6{colorScheme=#FFFF0000/#FF000000} drop lowest")]
    [InlineData("5D10 reroll 1s KEEP up to 2 9s, 10s (To hit)", "5d10" + Colors + " reroll 1s keep up to 2 9s, 10s (To hit)")]
    [InlineData("d20-1 explode 20s > ", "1d20" + Colors + "-1 Explode 20s Sort High-to-Low")]
    [InlineData("2d% keep highest, 1s", "2d100" + Colors + " keep highest, 1s")]
    [InlineData("3d6* Sort Low-to-High count successes { 5, 6 }", "3d6" + Colors + "* Sort Low-to-High count successes { 5, 6 }")]
    // The first pool of a roll; the modifier and evaluator after the last pool belong to the roll.
    [InlineData("2d6+1 keep highest 2 (Hit), 4dF +3 HeroKD", "2d6" + Colors + "+1 keep highest 2 (Hit)")]
    public void NotationIsParsedAndWrittenBack(string notation, string written)
    {
      var pool = new DicePool(notation);
      Assert.Equal(written, pool.AsString());
      Assert.Equal(written, new DicePool(written).AsString());
    }

    /// <summary>
    /// Rejected cases are empty text, an unknown die separator, keep with no selector, an unknown
    /// verb, modifiers after an evaluator, and an unclosed brace.
    /// </summary>
    [Theory]
    [InlineData("")]
    [InlineData("3x6")]
    [InlineData("3d6 keep")]
    [InlineData("3d6 frobnicate 6s")]
    [InlineData("3d6+1 keep 6s+2-3")]
    [InlineData("3d6 count successes { 5, 6")]
    public void BadNotationIsRejected(string notation)
    {
      Assert.Throws<FormatException>(() => new DicePool(notation));
    }

    [Fact]
    public void DiceRollFromTheProjectRandomNumberGenerator()
    {
      // With the policy seeded at 7, a System.Random seeded the same way predicts each die as
      // Next(0, 6) + 1, so a draw of 0 to 5 becomes a face of 1 to 6.
      RandomNumberGenerator.Policy = new RandomNumberGenerator.SystemRandom(7);
      try
      {
        var expected = new Random(7);
        foreach (var result in new DicePool("20d6").Roll().DieResults)
        {
          Assert.Equal(expected.Next(0, 6) + 1, result.Value);
        }
      }
      finally
      {
        // Runs even when an assertion fails, so no later test inherits the seeded policy.
        RandomNumberGenerator.Reset();
      }
    }

    [Fact]
    public void TotalsComeFromTheDiceRolled()
    {
      var sum = Roll("4d6+2");
      // Rolls of 3, 5, 1 and 6 with +2 total 17.
      Assert.Equal(Values(sum).Sum() + 2, sum.Total);

      var keep = Roll("5d6 keep highest 2");
      // Rolls of 6, 2, 5, 1 and 4 keep 6 and 5 for a total of 11.
      Assert.Equal(Values(keep).OrderByDescending(v => v).Take(2).Sum(), keep.Total);

      var drop = Roll("5d6 drop lowest");
      // Subtracting Min removes exactly one die, so with a tie only one of the lowest goes: 2, 2,
      // 5 totals 7.
      Assert.Equal(Values(drop).Sum() - Values(drop).Min(), drop.Total);

      // Count successes is a finishing evaluator itself; a Sum would replace it.
      var successes = new DicePool("10d6 count successes { 5, 6 }").Roll();
      // Values of 5, 6 and 2 count 2 successes; no Sum is added here.
      Assert.Equal(Values(successes).Count(v => v >= 5), successes.Total);

      // A rerolled die counts through the last roll of its chain only; an exploded die adds every roll.
      var reroll = Roll("20d2 reroll 1s");
      // On a d2, a die spawns a reroll exactly when it shows 1, and only the leaves of each chain
      // are summed: a chain of 1, 1, 2 adds 2.
      Assert.All(reroll.DieResultsDepthFirst, r => Assert.Equal(r.Value == 1, r.HasSpawnedResults));
      Assert.Equal(reroll.DieResultsDepthFirst.Where(r => !r.HasSpawnedResults).Sum(r => r.Value), reroll.Total);
      // On a d2, each 2 spawns another die and every result in the chain counts: a chain of 2, 2,
      // 1 adds 5.
      var explode = Roll("20d2*");
      Assert.All(explode.DieResultsDepthFirst, r => Assert.Equal(r.Value == 2, r.HasSpawnedResults));
      Assert.Equal(explode.DieResultsDepthFirst.Sum(r => r.Value), explode.Total);

      var sorted = new DicePool("10d6 >").Roll();
      // The sort evaluator leaves DieResults already ordered: ">" gives descending values and "<"
      // ascending ones.
      Assert.Equal(Values(sorted).OrderByDescending(v => v), Values(sorted));
      sorted = new DicePool("10d6 <").Roll();
      Assert.Equal(Values(sorted).OrderBy(v => v), Values(sorted));

      // Stun is the plain sum. For Body, each die counts 1, a 1 counts 0 and a 6 counts 2: dice 1,
      // 6, 3, 3, 3, 3 give Body 6.
      var heroPool = new DicePool("6d6");
      heroPool.AddEvaluator(new HeroNormalDamageDiceEvaluator());
      var hero = heroPool.Roll();
      Assert.Equal(Values(hero).Sum(), hero.GetTotal("Stun"));
      Assert.Equal(6 - Values(hero).Count(v => v == 1) + Values(hero).Count(v => v == 6), hero.GetTotal("Body"));
      Assert.Equal("Normal Damage: " + string.Join(", ", Values(hero)), hero.ToString());
    }

    [Fact]
    public void SelectorsPickTheRightDice()
    {
      // Fixed faces 6, 2, 6, 1, 4 at indices 0 to 4; picked maps each selected result back to its
      // index and sorts the indices.
      var results = new[] {6, 2, 6, 1, 4}.Select(v => new DieResult(Die.D6, v)).ToArray();
      Func<IDiceSelector, int[]> picked = selector => selector.Select(results).Select(r => Array.IndexOf(results, r)).OrderBy(i => i).ToArray();
      // Highest with a count of 2 takes the two 6s at indices 0 and 2.
      Assert.Equal(new[] {0, 2}, picked(DiceSelectorBroker.DeriveDiceSelector(new[] {"highest"}, 2)));
      // A null count with lowest takes one die, the 1 at index 3.
      Assert.Equal(new[] {3}, picked(DiceSelectorBroker.DeriveDiceSelector(new[] {"lowest"}, null)));
      // With a count of 2, the 2 and the 1 are taken and the 4 at index 4 is left out.
      Assert.Equal(new[] {1, 3}, picked(DiceSelectorBroker.DeriveDiceSelector(new[] {"1s", "4s", "2s"}, 2)));
      Assert.Equal(new[] {0, 2}, picked(new SelectMatchesDieMax()));
      Assert.Equal(new[] {0, 1, 2, 3, 4}, picked(new SelectAllDice()));
      // The union takes each die once, and two dice showing the same face stay apart.
      var union = DiceSelectorBroker.DeriveDiceSelector(new[] {"highest", "6s", "2s"}, null);
      // Highest adds a 6, "6s" adds both 6s and "2s" adds index 1, giving 0, 1 and 2 with no
      // repeats.
      Assert.Equal(new[] {0, 1, 2}, picked(union));

      // Selectors stored in an evaluator's properties come back, "*", "all" and unions included.
      foreach (var evaluator in new IDiceEvaluator[] {new SpawnDiceEvaluator(new SelectMatchesDieMax()), new KeepDiceEvaluator(new SelectAllDice()), new DropDiceEvaluator(union)})
      {
        StringDictionary props = evaluator.GetProperties();
        Assert.Equal(evaluator.GrammarString, ((IDiceEvaluator) Activator.CreateInstance(evaluator.GetType(), props)).GrammarString);
      }
    }

    /// <summary>
    /// Adds a Sum evaluator so the roll produces a total.
    /// </summary>
    private static DicePoolResult Roll(string notation)
    {
      var pool = new DicePool(notation);
      pool.AddEvaluator(new SumDiceEvaluator());
      return pool.Roll();
    }

    private static int[] Values(DicePoolResult result)
    {
      return result.DieResults.Select(r => r.Value).ToArray();
    }

    [Fact]
    public void CountSuccessesLeavesDroppedDiceOut()
    {
      // Evaluators apply in the order they are called, so the 1 is dropped before successes are
      // counted; the expected total is 2.
      var result = new DicePoolResult(Die.D6, 6, 2, 6, 1, 4);
      new DropDiceEvaluator(new SelectDiceMatchingValue(1)).EvaluateResult(result);
      new CountSuccessesDiceEvaluator(1, 6).EvaluateResult(result);
      Assert.Equal(2, result.Total);
    }

    [Fact]
    public void DroppedDieTakesTheDiceItSpawnedWithIt()
    {
      // The first 6 spawns a 4, and dropping the 6 removes the 4 too, so the sum is just the 3.
      var result = new DicePoolResult(Die.D6, 6, 3);
      result.DieResults.First().AddSpawn(new DieResult(Die.D6, 4));
      new DropDiceEvaluator(6).EvaluateResult(result);
      new SumDiceEvaluator().EvaluateResult(result);
      Assert.Equal(3, result.Total);
    }
  }
}
