/*
 * Shows a die instance as an object on a surface, drawn as a cached image, and offers roll and
 * color actions through routed commands, context-menu entries and drag data. The static
 * constructor registers the type with a factory that builds a new surface object from a die
 * instance, another die object or a dropped data object. Each object subscribes to its die
 * instance's ResultChanged and LookChanged events and re-renders its image whenever the instance
 * raises them. The multi-die menu rolls build a separate dice roll and send its result to the chat
 * channel without changing this die.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Nortenia.Commons.Delegates;
using Nortenia.Commons.EventHandling;
using Nortenia.Commons.UI;
using Nortenia.CyvoBex.Dice;
using Nortenia.CyvoBex.UICommon.Events;
using Nortenia.Surface;
using Nortenia.Surface.View;
using Image=System.Drawing.Image;
using Keys=System.Windows.Forms.Keys;
using System.Windows.Forms;
using System.Windows.Input;

namespace Nortenia.CyvoBex.DiceUX
{
  public sealed class DieSurfaceObject
    : AbstractSurfaceObject<DieSurfaceObject>
  {
    /// <summary>
    /// Type id passed both to the base constructor and to the registry, so it ties instances of
    /// this class to the factory and menu items registered below.
    /// </summary>
    public static readonly Nortenia.CyvoBex.Interfaces.Surfaces.SurfaceObjectTypeId ObjectTypeId = new Nortenia.CyvoBex.Interfaces.Surfaces.SurfaceObjectTypeId("Die");

    /// <summary>
    /// The die being shown; colors, result and image all come from it, and the constructors that
    /// receive an instance store it as given, while the copy constructor takes its own copy.
    /// </summary>
    private readonly Nortenia.CyvoBex.Dice.DieInstance m_dieInstance;
    /// <summary>
    /// Shared renderer for constructors that are not given one; it is assigned in the static
    /// constructor after the type is registered.
    /// </summary>
    private static readonly DieRenderer DefaultDieRenderer;

    private readonly DieRenderer m_dieRenderer;
    /// <summary>
    /// Rendering of the current die state, replaced by RedrawDieImage and returned by
    /// GetImageValue.
    /// </summary>
    private Image m_dieImage;

    #region Commands

    /// <summary>
    /// Carries a Ctrl+R key gesture and rolls the target die once, the same action as the Roll
    /// context-menu button.
    /// </summary>
    private static readonly SurfaceObjectCommand Roll1 = CommandRegistry.SetupCommand(new RollDieCommand(1), "Roll", null, null, new KeyGesture(Key.R, ModifierKeys.Control));

    private static readonly ChangeDieBackgroundColorCommand ChangeDieBackgroundColor = CommandRegistry.SetupCommand(new ChangeDieBackgroundColorCommand(), "Die Color", null, null, null);
    private static readonly ChangeDieGlyphColorCommand ChangeDieGlyphColor = CommandRegistry.SetupCommand(new ChangeDieGlyphColorCommand(), "Die Glyph Color", null, null, null);

    /// <summary>
    /// Color-editing command base: it wraps the given getter and setter in lambdas for the base
    /// property-edit command, and when a menu is built it adds a color editor bound to that name,
    /// getter and setter.
    /// </summary>
    private class SurfaceObjectColorEditCommand
      : SurfaceObjectPropertyEditCommand<System.Windows.Media.Color>
    {
      protected SurfaceObjectColorEditCommand(string cmdName, Func<Nortenia.CyvoBex.Interfaces.Surfaces.ISurfaceObject, System.Windows.Media.Color> getter, Action<Nortenia.CyvoBex.Interfaces.Surfaces.ISurfaceObject, System.Windows.Media.Color> setter) : base(cmdName, x => getter(x), (obj, value) => setter(obj, value))
      {
      }

      public override void AddToContextMenu(ContextMenuBuilder builder)
      {
        builder.AddColorEdit(Name, Getter, Setter);
      }
    }
    private class ChangeDieBackgroundColorCommand
      : SurfaceObjectColorEditCommand
    {
      /// <summary>
      /// Converts between the object's WinForms FillColor and the WPF color used by the editor, in
      /// both directions.
      /// </summary>
      public ChangeDieBackgroundColorCommand() : base("Die Color", obj => ColorUtility.ToWPF(obj.FillColor), (obj, color) => obj.FillColor = ColorUtility.ToWinForms(color))
      {
      }
    }
    private class ChangeDieGlyphColorCommand
      : SurfaceObjectColorEditCommand
    {
      /// <summary>
      /// Same conversion as the die color command, applied to TextColor, the color of the value
      /// drawn on the die.
      /// </summary>
      public ChangeDieGlyphColorCommand() : base("Glyph Color", x => ColorUtility.ToWPF(x.TextColor), (obj, value) => obj.TextColor = ColorUtility.ToWinForms(value))
      {
      }
    }

    public class RollDieCommand
      : SurfaceObjectCommand
    {
      private readonly int m_count;

      public RollDieCommand(int count) : base("RollDieCommand")
      {
        m_count = count;
      }

      /// <summary>
      /// Returns false for any surface object that is not a die.
      /// </summary>
      protected override bool CanExecuteOn(Nortenia.CyvoBex.Interfaces.Surfaces.ISurfaceObject obj)
      {
        return obj is DieSurfaceObject;
      }

      /// <summary>
      /// Rolls through UserRollsDie and returns null in both branches, so no surface action object
      /// is produced.
      /// </summary>
      protected override Nortenia.CyvoBex.Interfaces.Surfaces.ISurfaceAction ExecuteOn(Nortenia.CyvoBex.Interfaces.Surfaces.ISurfaceObject surfaceObject)
      {
        DieSurfaceObject dieObj = surfaceObject as DieSurfaceObject;
        if (dieObj == null) return null;
        dieObj.UserRollsDie();
        return null;
      }
    }

    #endregion

    #region Context menu items

    /// <summary>
    /// Roll and the Ctrl+T send item are top-level buttons, while the numbered items below are
    /// children of the Roll Multiple submenu.
    /// </summary>
    private static readonly ContextMenuItemSpec CtxRollDie = ContextMenuItemSpec.Button("ctxRollDie", "Roll", Keys.R | Keys.Control);
    private static readonly ContextMenuItemSpec CtxRollNDice = ContextMenuItemSpec.Menu("ctxRollNDice", "Roll Multiple");
    /// <summary>
    /// Digit keys 1 to 9 pick counts 1 to 9, and count 10 uses D0.
    /// </summary>
    private static readonly ContextMenuItemSpec CtxRoll1Die = ContextMenuItemSpec.Button("ctxRollNDice1", "Roll 1", Keys.D1, CtxRollNDice);
    private static readonly ContextMenuItemSpec CtxRoll2Dice = ContextMenuItemSpec.Button("ctxRollNDice2", "Roll 2", Keys.D2, CtxRollNDice);
    private static readonly ContextMenuItemSpec CtxRoll3Dice = ContextMenuItemSpec.Button("ctxRollNDice3", "Roll 3", Keys.D3, CtxRollNDice);
    private static readonly ContextMenuItemSpec CtxRoll4Dice = ContextMenuItemSpec.Button("ctxRollNDice4", "Roll 4", Keys.D4, CtxRollNDice);
    private static readonly ContextMenuItemSpec CtxRoll5Dice = ContextMenuItemSpec.Button("ctxRollNDice5", "Roll 5", Keys.D5, CtxRollNDice);
    private static readonly ContextMenuItemSpec CtxRoll6Dice = ContextMenuItemSpec.Button("ctxRollNDice6", "Roll 6", Keys.D6, CtxRollNDice);
    private static readonly ContextMenuItemSpec CtxRoll7Dice = ContextMenuItemSpec.Button("ctxRollNDice7", "Roll 7", Keys.D7, CtxRollNDice);
    private static readonly ContextMenuItemSpec CtxRoll8Dice = ContextMenuItemSpec.Button("ctxRollNDice8", "Roll 8", Keys.D8, CtxRollNDice);
    private static readonly ContextMenuItemSpec CtxRoll9Dice = ContextMenuItemSpec.Button("ctxRollNDice9", "Roll 9", Keys.D9, CtxRollNDice);
    private static readonly ContextMenuItemSpec CtxRoll10Dice = ContextMenuItemSpec.Button("ctxRollNDice10", "Roll 10", Keys.D0, CtxRollNDice);
    /// <summary>
    /// These default colors match the converter's fallbacks for a stored die that lacks its color
    /// properties.
    /// </summary>
    private static readonly ContextMenuItemSpec CtxEditDieFaceColor = ContextMenuItemSpec.ColorEdit("ctxEditDieFaceColor", "Die Face Color", Keys.None, Color.DarkRed);
    private static readonly ContextMenuItemSpec CtxEditDieValueColor = ContextMenuItemSpec.ColorEdit("ctxEditDieValueColor", "Die Value Color", Keys.None, Color.WhiteSmoke);
    private static readonly ContextMenuItemSpec CtxDieToTabletop = ContextMenuItemSpec.Button("ctxDieToTabletop", "Send To Active Map or Tabletop", Keys.T | Keys.Control);

    /// <summary>
    /// Specs registered with the type in the static constructor; ContextMenuRefs binds per-object
    /// handlers to the same spec objects.
    /// </summary>
    private static readonly ContextMenuItemSpec[] DieContextMenuItems = new[]
                                                                          {
                                                                            CtxDieToTabletop,
                                                                            CtxRollDie,
                                                                            CtxRollNDice, CtxRoll1Die, CtxRoll2Dice, CtxRoll3Dice, CtxRoll4Dice, CtxRoll5Dice, CtxRoll6Dice, CtxRoll7Dice, CtxRoll8Dice, CtxRoll9Dice, CtxRoll10Dice,
                                                                            CtxEditDieFaceColor,
                                                                            CtxEditDieValueColor
                                                                          };
    
    #endregion

    /// <summary>
    /// Static field initializers run first in textual order, so the commands and menu specs already
    /// exist when the type is registered here.
    /// </summary>
    static DieSurfaceObject()
    {
      SurfaceObjectRegistry.RegisterSurfaceObjectType(
        ObjectTypeId,
        FromDieInstance,
        DieContextMenuItems
      );
      DefaultDieRenderer = new DieRenderer();
    }

    /// <summary>
    /// Factory handed to the registry. It tries the argument as a DieInstance, which is wrapped
    /// directly, then as a DieSurfaceObject, which is duplicated through the copy constructor, then
    /// as a WPF data object carrying a "DieInstance" format. Any other argument yields null.
    /// </summary>
    private static Nortenia.CyvoBex.Interfaces.Surfaces.ISurfaceObject FromDieInstance(object arg)
    {
      #region Determine Die if possible
      Nortenia.CyvoBex.Dice.DieInstance die = arg as DieInstance;
      if (die != null) return new DieSurfaceObject(die);

      DieSurfaceObject duplicateDie = arg as DieSurfaceObject;
      if (duplicateDie != null) return new DieSurfaceObject(duplicateDie);

      System.Windows.IDataObject possibleDrop = arg as System.Windows.IDataObject;
      if (possibleDrop != null && possibleDrop.GetDataPresent("DieInstance"))
      {
        Nortenia.CyvoBex.Dice.DieInstance dd = possibleDrop.GetData("DieInstance") as Nortenia.CyvoBex.Dice.DieInstance;
        return new DieSurfaceObject(dd);
      }
      #endregion
      
      return null;
    }

    /// <summary>
    /// Builds a fresh instance from a die spec and color scheme under a new Guid; the chain ends on
    /// the default renderer.
    /// </summary>
    public DieSurfaceObject(Die die, Nortenia.Commons.UI.ColorScheme colorScheme)
      : this(Guid.NewGuid(), new DieInstance(die, colorScheme))
    {
    }

    public DieSurfaceObject(DieInstance dieInstance)
      : this(Guid.NewGuid(), dieInstance, DefaultDieRenderer)
    {
    }

    public DieSurfaceObject(Guid id, DieInstance dieInstance)
      : this(id, dieInstance, DefaultDieRenderer)
    {
    }

    /// <summary>
    /// The base receives a placeholder 64x64 size, which is replaced by the rendered image's size;
    /// the setup runs between BeginUpdate and EndUpdate.
    /// </summary>
    public DieSurfaceObject(Guid id, DieInstance dieInstance, DieRenderer dieRenderer)
      : base(ObjectTypeId, id, dieInstance, null, new Size(64, 64))
    {
      BeginUpdate();
      m_dieInstance = dieInstance;
      m_dieRenderer = dieRenderer;

      // draw the die image
      m_dieImage = RenderDieImage(dieInstance, dieRenderer);
      // Size follows the image, so the object's bounds match what is drawn.
      Size = m_dieImage.Size;
      
      // refresh die image when die instance changed
      m_dieInstance.ResultChanged += OnDieChanged;
      m_dieInstance.LookChanged += OnDieChanged;
      EndUpdate();
    }

    /// <summary>
    /// Handler for both instance events: re-render, then notify with false, whereas the roll and
    /// color-setter paths pass true.
    /// </summary>
    private void OnDieChanged(object sender, EventArgs e)
    {
      RedrawDieImage();
      FireRepresentedObjectChanged(false);
    }

    /// <summary>
    /// Starts from the base copy, then takes copies of the die instance and renderer instead of
    /// sharing them, and subscribes to the copied instance's events.
    /// </summary>
    private DieSurfaceObject(DieSurfaceObject other) : base(other)
    {
      m_dieInstance = other.m_dieInstance.Copy();
      m_dieRenderer = other.m_dieRenderer.Copy();

      // draw the die image
      m_dieImage = RenderDieImage(m_dieInstance, m_dieRenderer);
      Size = m_dieImage.Size;

      // refresh die image when die instance changed
      m_dieInstance.ResultChanged += OnDieChanged;
      m_dieInstance.LookChanged += OnDieChanged;
    }

    public bool Equals(DieSurfaceObject other)
    {
      if (ReferenceEquals(null, other)) return false;
      if (ReferenceEquals(this, other)) return true;
      // Equal when the base reports equality and the die instances match through object.Equals,
      // which also covers a null on either side.
      return base.Equals(other) && Equals(other.m_dieInstance, m_dieInstance);
    }

    public override bool Equals(object obj)
    {
      if (ReferenceEquals(null, obj)) return false;
      if (ReferenceEquals(this, obj)) return true;
      return Equals(obj as DieSurfaceObject);
    }

    public override int GetHashCode()
    {
      unchecked
      {
        // Mixes the base hash, multiplied by 397, with the instance hash by XOR; a null instance
        // contributes 0, and unchecked lets the multiplication wrap on overflow instead of
        // throwing.
        return (base.GetHashCode()*397) ^ (m_dieInstance != null ? m_dieInstance.GetHashCode() : 0);
      }
    }

    protected override System.Drawing.Image GetImageValue()
    {
      return m_dieImage;
    }

    private void RedrawDieImage()
    {
      m_dieImage = RenderDieImage(m_dieInstance, m_dieRenderer);
      // Called after the image is swapped, so the invalidation is raised with the new image
      // already in place.
      FireInvalidated();
    }

    private static Image RenderDieImage(DieInstance dieInstance, DieRenderer dieRenderer)
    {
      // An unrolled die (null Result) draws the die spec itself, and a rolled die draws its
      // result; both use the instance's color scheme.
      return dieInstance.Result == null ? dieRenderer.GetDieImage(dieInstance.Die, dieInstance.ColorScheme) : dieRenderer.GetDieImage(dieInstance.Result, dieInstance.ColorScheme);
    }

    public DieInstance DieInstance {get { return m_dieInstance; }}

    public override Nortenia.CyvoBex.Interfaces.Surfaces.ISurfaceObject Copy()
    {
      return new DieSurfaceObject(this);
    }

    /// <summary>
    /// Built anew on each read: base items first, then this die's items with handlers that close
    /// over this object. Roll rolls this die, Roll N sends a separate N-die roll, and the color
    /// entries load the current color and, on edit, assign FillColor or TextColor.
    /// </summary>
    public override ContextMenuItemRef[] ContextMenuRefs
    {
      get
      {
        List<ContextMenuItemRef> refs = new List<ContextMenuItemRef>();
        refs.AddRange(base.ContextMenuRefs);
        refs.AddRange(new[]
                        {
                            new ContextMenuItemRef(CtxRollDie, UserRollsDie),
                            new ContextMenuItemRef(CtxRollNDice),
                            new ContextMenuItemRef(CtxRoll1Die, null, () => SendNewDiceRollMessage(1, m_dieInstance)),
                            new ContextMenuItemRef(CtxRoll2Dice, () => SendNewDiceRollMessage(2, m_dieInstance)),
                            new ContextMenuItemRef(CtxRoll3Dice, () => SendNewDiceRollMessage(3, m_dieInstance)),
                            new ContextMenuItemRef(CtxRoll4Dice, () => SendNewDiceRollMessage(4, m_dieInstance)),
                            new ContextMenuItemRef(CtxRoll5Dice, () => SendNewDiceRollMessage(5, m_dieInstance)),
                            new ContextMenuItemRef(CtxRoll6Dice, () => SendNewDiceRollMessage(6, m_dieInstance)),
                            new ContextMenuItemRef(CtxRoll7Dice, () => SendNewDiceRollMessage(7, m_dieInstance)),
                            new ContextMenuItemRef(CtxRoll8Dice, () => SendNewDiceRollMessage(8, m_dieInstance)),
                            new ContextMenuItemRef(CtxRoll9Dice, () => SendNewDiceRollMessage(9, m_dieInstance)),
                            new ContextMenuItemRef(CtxRoll10Dice, () => SendNewDiceRollMessage(10, m_dieInstance)),
                            new ContextMenuItemRef(CtxEditDieFaceColor, itemObj => LoadColorIntoBarItem(itemObj, m_dieInstance.DieColor), arg => FillColor = (Color)arg),
                            new ContextMenuItemRef(CtxEditDieValueColor, itemObj => LoadColorIntoBarItem(itemObj, m_dieInstance.NumberColor), arg => TextColor = (Color)arg),
                        }
          );
        return refs.ToArray();
      }
    }

    /// <summary>
    /// The getter reads the die instance, not the base, so the instance holds the value; the setter
    /// writes both and then notifies.
    /// </summary>
    public override System.Drawing.Color TextColor
    {
      get
      {
        return m_dieInstance.NumberColor;
      }
      set
      {
        base.TextColor = value;
        m_dieInstance.NumberColor = value;
        FireRepresentedObjectChanged(true);
      }
    }

    public override System.Drawing.Color FillColor
    {
      get
      {
        return m_dieInstance.DieColor;
      }
      set
      {
        base.FillColor = value;
        m_dieInstance.DieColor = value;
        FireRepresentedObjectChanged(true);
      }
    }

    /// <summary>
    /// Rolls the shared instance in place and notifies with true.
    /// </summary>
    private void UserRollsDie()
    {
      m_dieInstance.Roll();
      FireRepresentedObjectChanged(true);
    }

    /// <summary>
    /// Only a DevExpress BarEditItem receives the color; a null item or an item of any other type
    /// is ignored.
    /// </summary>
    private static void LoadColorIntoBarItem(object itemObj, Color dieColor)
    {
      if (itemObj == null) return;

      DevExpress.XtraBars.BarEditItem barEditItem = itemObj as DevExpress.XtraBars.BarEditItem;
      if (barEditItem == null) return;

      barEditItem.EditValue = dieColor;
    }

    /// <summary>
    /// Example: count 3 builds a DiceRoll of three dice of this kind, gives its first pool this
    /// instance's color scheme, rolls it and fires the result on the chat channel with this object
    /// as sender, leaving this die's own result unchanged.
    /// </summary>
    private void SendNewDiceRollMessage(int count, DieInstance dieInstance)
    {
      DiceRoll diceRoll = new DiceRoll(count, dieInstance.Die);
      diceRoll.DicePoolAt(0).ColorScheme = dieInstance.ColorScheme;
      DiceRollResult result = diceRoll.Roll();

      EventChannelBroker.ChatEventChannel.FireDiceRollResultMessageRequested(this, result);
    }

    /// <summary>
    /// Copies the result and color scheme into this object's existing instance rather than
    /// replacing it, so the event subscriptions stay attached; the die spec itself is not copied.
    /// </summary>
    protected override void UpdateTypeSpecificState(DieSurfaceObject updated)
    {
      DieInstance.Result = updated.DieInstance.Result;
      DieInstance.ColorScheme = updated.DieInstance.ColorScheme;
    }

    public override IEnumerable<KeyValuePair<string, object>> GetDragData()
    {
      // Drag data is keyed "DieInstance", the key the factory and the dice tray use.
      yield return new KeyValuePair<string, object>(Nortenia.CyvoBex.Interfaces.CyvoBexObjectTypeEnum.DieInstance.ToString(), DieInstance);
    }

    public override RoutedCommand[] GetTypeSpecificCommands()
    {
      // The three routed commands offered for die objects: single roll, die color and glyph color.
      return new RoutedCommand[] { Roll1, ChangeDieBackgroundColor, ChangeDieGlyphColor };
    }
  }
}
