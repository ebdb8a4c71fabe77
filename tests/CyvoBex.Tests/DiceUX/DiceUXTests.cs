/*
 * Drives the dice UI through its WinForms controls and view models. Forms are shown whenever
 * layout or handles are needed. Input is simulated by invoking Control's protected OnClick,
 * OnKeyPress and OnDragDrop through reflection, and state is checked by reading private fields by
 * name. The constructor installs a TestConfig whose presentation section reads an empty ini file
 * in a temp folder. Dispose clears ApplicationConfig.Instance and then deletes that folder, so the
 * global setting lasts for one test only. Pixel checks compare colours within 2 per channel.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using CyvoBex.Tests.Commons;
using Nortenia.Commons.Config;
using Nortenia.Commons.Lang;
using Nortenia.Commons.UI;
using Nortenia.CyvoBex.Config;
using Nortenia.CyvoBex.Dice;
using Nortenia.CyvoBex.Dice.Evaluators;
using Nortenia.CyvoBex.Dice.Selectors;
using Nortenia.CyvoBex.DiceUX;
using Xunit;

namespace CyvoBex.Tests.DiceUX
{
  /// <summary>
  /// Die images, the dice tray, the roll editor and the evaluator view models. Rolling a DiceRoll (the
  /// tray's number keys, the quick-roll box, the editor's Roll) needs its WPF field and cannot run
  /// under Mono.
  /// </summary>
  public class DiceUXTests : IDisposable
  {
    /// <summary>
    /// Image checks look for these schemes' Background at the die's corner and their Foreground in
    /// the text, not for fixed colours.
    /// </summary>
    private static readonly ColorScheme RedDie = new ColorScheme(Color.WhiteSmoke, Color.DarkRed);
    private static readonly ColorScheme GoldDie = new ColorScheme(Color.Black, Color.Gold);

    /// <summary>
    /// A per-test folder holding the empty settings file, deleted in Dispose.
    /// </summary>
    private readonly TempDir m_dir = new TempDir();

    public DiceUXTests()
    {
      // The die font comes from the presentation settings, here an empty settings file.
      string file = Path.Combine(m_dir.Path, "user.ini");
      // The file is written before the ini source is built over it, since the source reads it by
      // path.
      File.WriteAllText(file, "");
      ApplicationConfig.Instance = new TestConfig {PresentationConfig = new PresentationConfig(new FlatConfigSource(new Nini.Config.IniConfigSource(file)))};
    }

    public void Dispose()
    {
      // Reset before the folder is removed so the settings installed by the constructor do not
      // carry into other tests.
      ApplicationConfig.Instance = null;
      m_dir.Dispose();
    }

    [Fact]
    public void EveryDieIsDrawnInItsColoursWithItsSidesOrItsFaceOnIt()
    {
      // The renderer is disposed at the end of the block; every image check happens inside it.
      using (var renderer = new DieRenderer())
      {
        // A die with its own shape, and a custom die drawn on the d2 shape.
        foreach (var die in new[] {Die.D6, new Die(7)})
        {
          // GetDieImage returns an Image, and the cast to Bitmap is needed for GetPixel.
          var image = (Bitmap) renderer.GetDieImage(die, RedDie);
          Assert.Equal(new Size(64, 64), image.Size);
          // Near allows a difference of 2 per channel and requires full opacity, so a transparent
          // corner would fail here.
          Assert.True(Near(RedDie.Background, image.GetPixel(1, 1)), die + ": body " + image.GetPixel(1, 1));
          // At least one pixel in the foreground colour shows that the die's label was drawn.
          Assert.True(Count(image, RedDie.Foreground) > 0, die + ": no text");
        }

        // A rolled die shows its face instead of its sides; the blank face of a fudge die shows nothing.
        Assert.NotEqual(Pixels(renderer.GetDieImage(Die.D6, RedDie)), Pixels(renderer.GetDieImage(new DieResult(Die.D6, 3), RedDie)));
        // FaceFromFaceValue(0) picks the blank face of DF. Zero foreground pixels means nothing is
        // written on it.
        Assert.Equal(0, Count((Bitmap) renderer.GetDieImage(new DieResult(Die.DF, Die.DF.FaceFromFaceValue(0)), RedDie), RedDie.Foreground));
      }
    }

    [Fact]
    public void TrayDiceAreSelectedByClickAndLetGoWithEscape()
    {
      // d20 already carries a result, so its tile is drawn with a face rather than its sides.
      var d6 = new DieInstance(Die.D6, RedDie);
      var d20 = new DieInstance(Die.D20, GoldDie) {Result = new DieResult(Die.D20, 17)};
      using (var form = new Form())
      {
        var tray = new DiceTrayPanel();
        tray.LoadDiceSet(new[] {d6, d20});
        form.Controls.Add(tray);
        // The form is shown and the tray resized before DoEvents, so layout runs with real
        // handles; the 56-pixel sizes below depend on the 60-pixel height.
        form.Show();
        tray.Size = new Size(300, 60);
        Application.DoEvents();

        // The tray's single inner container holds the die controls in load order, so dice[1] is
        // the d20.
        var dice = tray.Controls[0].Controls.Cast<Control>().ToArray();
        // One row, each die as high as the tray inside its padding of 2.
        Assert.All(dice, die => Assert.Equal(new Size(56, 56), die.Size));
        // The image stays at the renderer's 64 by 64 even though the control is 56 by 56.
        Assert.Equal(new Size(64, 64), dice[1].BackgroundImage.Size);
        Assert.Null(tray.SelectedDie);

        // Raise calls the protected OnClick directly, so no real mouse input is needed.
        Raise(dice[1], "OnClick", EventArgs.Empty);
        Assert.Same(d20, tray.SelectedDie);
        // A selected die is marked by a non-transparent back colour.
        Assert.NotEqual(Color.Transparent, dice[1].BackColor);

        // Any key other than Escape leaves the selection unchanged.
        Raise(dice[1], "OnKeyPress", new KeyPressEventArgs('x'));
        Assert.Same(d20, tray.SelectedDie);
        Raise(dice[1], "OnKeyPress", new KeyPressEventArgs((char) Keys.Escape));
        // Pending messages are processed before the cleared selection is checked.
        Application.DoEvents();
        Assert.Null(tray.SelectedDie);
        Assert.Equal(Color.Transparent, dice[1].BackColor);
      }
    }

    [Fact]
    public void EditorDieButtonsFillPoolsAndAnEvaluatorDropsOntoAPool()
    {
      using (var form = new DiceRollEditForm())
      {
        form.Show();
        Application.DoEvents();
        // The control is matched by type name; Single fails if the form holds none or more than
        // one.
        var edit = form.Controls.Cast<Control>().Single(c => c.GetType().Name == "DiceRollEdit");
        // Clicking d6, then d8, then d6 again shows that a second click on a die adds to its
        // existing pool rather than opening a new one, giving 2d6 and 1d8.
        foreach (var button in new[] {"btnD6", "btnD8", "btnD6"})
        {
          Raise(Field<Control>(edit, button), "OnClick", EventArgs.Empty);
        }
        // The editor's private view model is read by field name, so renaming that field breaks
        // this test.
        var roll = Field<DiceRollViewModel>(edit, "m_viewModel");
        Assert.Equal(new[] {"2d6", "1d8"}, roll.DicePools.Select(pool => pool.DiceCount + pool.DieAsString));

        // Each pool control is named after its pool's InstanceId, which is how the d6 pool's
        // control is found.
        var d6Pool = Field<Control>(edit, "m_dicePoolsPanel").Controls.Cast<Control>().Single(c => c.Name == roll.DicePoolAt(0).InstanceId);
        var dragged = new DataObject();
        // The data is stored under the base type DiceEvaluatorViewModel, not under the concrete
        // Keep type.
        dragged.SetData(typeof(DiceEvaluatorViewModel), new KeepDiceEvaluatorViewModel());
        // Key state 0 and drop point (0, 0), with Copy as both the allowed and the current effect.
        Raise(d6Pool, "OnDragDrop", new DragEventArgs(dragged, 0, 0, 0, DragDropEffects.Copy, DragDropEffects.Copy));
        Assert.Equal("Keep", roll.DicePoolAt(0).DiceEvaluatorAt(0).EvaluatorTypeId);
        // 8 choices on a d6 pool: two order choices plus one per face, the same list the drop
        // evaluator shows below.
        Assert.Equal(8, roll.DicePoolAt(0).DiceEvaluatorAt(0).WhichDice.Count());
        // Only the pool that received the drop gets the evaluator; the d8 pool stays without one.
        Assert.Equal(0, roll.DicePoolAt(1).DiceEvaluatorCount);
      }
    }

    [Fact]
    public void EvaluatorViewModelsBuildTheEvaluatorsTheyShow()
    {
      // A pool opened in the editor: its evaluators become view models and are built back unchanged.
      var pool = new DicePool("6d6 reroll 1s keep highest 3");
      pool.AddEvaluator(new SpawnDiceEvaluator(new SelectDiceMatchingValue(6), 2));
      var poolViewModel = new DicePoolViewModel(pool);
      Assert.Equal(new[] {"Reroll", "Keep", "Spawn"}, poolViewModel.DiceEvaluators.Select(vm => vm.EvaluatorTypeId));
      // HowMany is null for reroll, 3 from "keep highest 3", and 2 from the spawn evaluator's
      // second argument.
      Assert.Equal(new int?[] {null, 3, 2}, poolViewModel.DiceEvaluators.Select(vm => vm.HowMany));
      // Each evaluator becomes its type name plus its sorted property pairs, so equal strings mean
      // the view models rebuilt equivalent evaluators.
      Assert.Equal(pool.Evaluators.Select(Properties), poolViewModel.DiceEvaluators.Select(vm => Properties(vm.GetEvalutor())));

      // Settings chosen in the editor decide which dice count. A dropped view model is copied with
      // its choices.
      var drop = new DropDiceEvaluatorViewModel();
      // Nothing is selected after SetInitialState, so building the evaluator throws until a choice
      // is made.
      drop.SetInitialState(Die.D6);
      Assert.Throws<InvalidStateException>(() => drop.GetEvalutor());
      drop.Select("lowest");
      drop.HowMany = 2;
      // A fresh 5d6 pool that receives the configured drop view model.
      var target = new DicePoolViewModel(5, Die.D6);
      target.AddDiceEvaluator(drop);
      // The copy held by the pool lists the two order choices, then one choice per face of the d6.
      Assert.Equal(new[] {"highest", "lowest", "1s", "2s", "3s", "4s", "5s", "6s"}, target.DiceEvaluatorAt(0).WhichDice);
      // Dropping the lowest 2 of 6, 2, 6, 1, 4 removes the 1 and the 2, and the sum of the rest is
      // 6 + 6 + 4 = 16.
      Assert.Equal(6 + 6 + 4, Evaluate(target.DiceEvaluatorAt(0).GetEvalutor(), new SumDiceEvaluator()));

      var successes = new CountSuccessesDiceEvaluatorViewModel();
      // Only 5s and 6s count; among 6, 2, 6, 1, 4 that is the two 6s, so the total is 2.
      successes.Select("5s", "6s");
      Assert.Equal(2, Evaluate(successes.GetEvalutor()));

      var spawn = new SpawnDiceEvaluatorViewModel();
      spawn.SetInitialState(Die.D6);
      // Without a selection, the spawn view model takes the d6's highest face, 6.
      Assert.Equal(new[] {"6"}, ((SpawnDiceEvaluator) spawn.GetEvalutor()).ValuesToSelect);
    }

    /// <summary>
    /// Applies the evaluators in the given order to one fixed result, each changing it in place,
    /// and returns its Total. The totals above match the faces 6, 2, 6, 1 and 4.
    /// </summary>
    private static int? Evaluate(params IDiceEvaluator[] evaluators)
    {
      var result = new DicePoolResult(Die.D6, 6, 2, 6, 1, 4);
      foreach (var evaluator in evaluators)
      {
        evaluator.EvaluateResult(result);
      }
      return result.Total;
    }

    private static string Properties(IDiceEvaluator evaluator)
    {
      var props = evaluator.GetProperties();
      // Keys are sorted so that the same properties give the same string, whatever order
      // GetProperties returns them in.
      return evaluator.GetType().Name + string.Concat(props.Keys.Cast<string>().OrderBy(k => k).Select(k => ";" + k + "=" + props[k]));
    }

    private static T Field<T>(object owner, string name)
    {
      // GetField with NonPublic finds private fields declared on the runtime type only, not
      // private fields of its base classes.
      return (T) owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner);
    }

    private static void Raise(Control control, string method, EventArgs e)
    {
      // The method is looked up on Control, and invoking it dispatches virtually, so any override
      // on the control runs.
      typeof(Control).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(control, new object[] {e});
    }

    private static bool Near(Color expected, Color actual)
    {
      // Each channel may be off by up to 2, and alpha must be exactly 255.
      return Math.Abs(expected.R - actual.R) <= 2 && Math.Abs(expected.G - actual.G) <= 2 && Math.Abs(expected.B - actual.B) <= 2 && actual.A == 255;
    }

    private static int Count(Bitmap image, Color color)
    {
      return Pixels(image).Count(pixel => Near(color, pixel));
    }

    private static Color[] Pixels(Image image)
    {
      var bitmap = (Bitmap) image;
      // Row by row: index i maps to x = i % width and y = i / width, so on a 64-wide image i = 130
      // is (2, 2).
      return Enumerable.Range(0, bitmap.Width * bitmap.Height).Select(i => bitmap.GetPixel(i % bitmap.Width, i / bitmap.Width)).ToArray();
    }

    [Fact]
    public void DiceLoadedIntoAShownTrayFitIt()
    {
      using (var form = new Form())
      {
        var tray = new DiceTrayPanel();
        form.Controls.Add(tray);
        form.Show();
        tray.Size = new Size(300, 60);
        Application.DoEvents();
        // Unlike the earlier tray test, the dice are loaded after the tray is shown and sized, so
        // layout must fit them as they arrive.
        tray.LoadDiceSet(new[] {new DieInstance(Die.D6, RedDie), new DieInstance(Die.D20, GoldDie)});
        Application.DoEvents();
        Assert.All(tray.Controls[0].Controls.Cast<Control>(), die => Assert.Equal(new Size(56, 56), die.Size));
      }
    }
  }
}
