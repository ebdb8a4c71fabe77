/*
 * Describes a roll as a list of dice pools, plus a roll-level modifier and evaluators from the
 * base roller, along with presentation data: category, icon URI, icon and image. Roll rolls each
 * pool in list order, collects the pool results into a DiceRollResult, and then applies the roll's
 * evaluators. Setters and pool changes raise the matching events; constructors set state without
 * raising any. AsString renders the roll as text, and FromString parses such text with the grammar
 * parser. Equality compares category, icon URI and pools in any order, on top of what the base
 * compares.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Windows.Media;
using Nortenia.Commons;
using Nortenia.Commons.EventHandling;
using Nortenia.Commons.Lang;
using Nortenia.Commons.Util;
using Nortenia.CyvoBex.Resources;
using Nortenia.CommonInterfaces;
using Nortenia.CommonInterfaces.EventHandling;

namespace Nortenia.CyvoBex.Dice
{
  [Serializable]
  public class DiceRoll : BaseDiceRoller, IUniquelyIdentified, IReferencable
  {
    #region Category

    private string m_iconUri;
    private ImageSource m_icon;

    /// <summary>
    /// DiceRoll Category
    /// Categories represent a grouping of DiceRolls so they can be clustered / presented together in application.
    /// </summary>
    private string m_category;

    #endregion

    #region Events

    public event EventHandler PoolsChanged;

    public event EventHandler<ObjectEventArgs<DicePool>> DicePoolAdded;
    public event EventHandler<ObjectEventArgs<DicePool>> DicePoolRemoved;
    public event EventHandler ImageChanged;

    /// <summary>
    /// Occurs when IconUri is Changed
    /// </summary>
    public event EventHandler IconUriChanged;

    /// <summary>
    /// Occurs when Icon is Changed
    /// </summary>
    public event EventHandler IconChanged;

    /// <summary>
    /// Occurs when Category is Changed
    /// </summary>
    public event EventHandler CategoryChanged;

    #endregion

    private readonly Guid m_id = Guid.NewGuid();
    /// <summary>
    /// Starts as the shared DefaultImage instance.
    /// </summary>
    private Content<Image> m_image = DefaultImage;

    public static readonly Content<Image> DefaultImage = new TransientContent<Image>(ProductResources.img_Dice_32, false);

    /// <summary>
    /// Pool order drives Roll and AsString but not equality.
    /// </summary>
    private readonly List<DicePool> m_pools = new List<DicePool>();

    /// <summary>
    /// Constructors that chain here without an id get a fresh Guid.
    /// </summary>
    public DiceRoll(Guid id)
    {
      m_id = id;
    }

    public DiceRoll()
      : this(Guid.NewGuid())
    {
    }

    public DiceRoll(Die die)
      : this(1, die)
    {
    }

    public DiceRoll(int count, Die die)
      : this(count, die, null)
    {
    }

    public DiceRoll(int count, Die die, int? modifierTotal)
      : this(new DicePool(count, die), modifierTotal)
    {
    }

    public DiceRoll(DiceRoll other) : base(other)
    {
      // Only the list is copied, and the pools themselves are shared with the other roll. The
      // category is carried over as well.
      m_pools = new List<DicePool>(other.m_pools);
      m_category = other.m_category;
      // Assigned to the field directly, so ImageChanged is not raised.
      m_image = other.Image;
      m_iconUri = other.m_iconUri;
      m_icon = other.m_icon;
    }

    public DiceRoll(DicePool pool)
      : this(pool, null)
    {
    }

    /// <summary>
    /// Adds the pool straight to the list, so DicePoolAdded is not raised. The modifier is assigned
    /// only when one is given; otherwise the base default stays. This constructor does not chain to
    /// the Guid constructor, so the id comes from the field initializer.
    /// </summary>
    private DiceRoll(DicePool pool, int? modifierTotal)
    {
      m_pools.Add(pool);
      if (modifierTotal.HasValue)
      {
        ModifierTotal = modifierTotal.Value;
      }
    }

    public override IDiceRoller Copy()
    {
      // The copy gets its own list, so adding or removing pools on one roll leaves the other's
      // list unchanged.
      return new DiceRoll(this);
    }

    public static DiceRoll FromString(string diceRollStr)
    {
      var parser = new DiceRollGrammar.Parser();
      return parser.Parse(diceRollStr);
    }

    public override string ToString()
    {
      return AsString();
    }

    #region Equality

    public override bool Equals(object obj)
    {
      if (ReferenceEquals(this, obj)) return true;
      var other = obj as DiceRoll;
      if (null == other) return false;
      if (!Equals((BaseDiceRoller) other)) return false;
      // Icon, Image and Id are not compared.
      if (!Equals(m_category, other.m_category)) return false;
      if (!Equals(m_iconUri, other.m_iconUri)) return false;
      if (!EqualElementsAnyOrder.AreEqual(m_pools, other.m_pools)) return false;
      return true;
    }

    public override int GetHashCode()
    {
      int hashCode = base.GetHashCode();
      // The hash uses the pool count, which does not depend on pool order, so equal rolls
      // get equal hashes.
      hashCode = (29 * hashCode) + m_pools.Count;
      return hashCode;
    }

    #endregion


    #region IconUri

    public string IconUri
    {
      get { return m_iconUri; }
      set
      {
        m_iconUri = value;
        EventUtility.FireEvent(IconUriChanged, this, EventArgs.Empty);
      }
    }

    #endregion

    #region Icon

    public ImageSource Icon
    {
      get { return m_icon; }
      set
      {
        m_icon = value;
        EventUtility.FireEvent(IconChanged, this, EventArgs.Empty);
      }
    }

    #endregion


    public Content<Image> Image
    {
      get { return m_image; }
      set
      {
        // Assigning the current image does nothing, so no event fires and the handler is not
        // attached twice.
        if (ReferenceEquals(m_image, value)) return;
        if (m_image != null)
        {
          // Detaches from the old image so that its later changes no longer raise this roll's
          // ImageChanged.
          m_image.ValueChanged -= ImageValueChanged;
        }
        m_image = value;
        m_image.ValueChanged += ImageValueChanged;
        // Raises ImageChanged once for the swap itself, with this roll as sender; later changes
        // arrive with the image as sender.
        ImageValueChanged(this, EventArgs.Empty);
      }
    }

    private void ImageValueChanged(object sender, EventArgs e)
    {
      EventUtility.FireEvent(ImageChanged, sender, e);
    }


    #region Category

    public string Category
    {
      get { return m_category; }
      set
      {
        m_category = value;
        EventUtility.FireEvent(CategoryChanged, this, EventArgs.Empty);
      }
    }

    #endregion

    public void Clear()
    {
      // Raises PoolsChanged only, not DicePoolRemoved for each pool.
      m_pools.Clear();
      EventUtility.FireEvent(PoolsChanged, this, EventArgs.Empty);
    }

    public DiceRollResult Roll()
    {
      var result = new DiceRollResult(this);
      // Pools are rolled in list order, and each pool result is added to the same DiceRollResult.
      foreach (var pool in DicePools)
      {
        var res = pool.Roll();
        result.AddDicePoolResult(res);
      }
      // Runs after every pool has been added, so the evaluators see all pool results.
      ApplyDiceEvaluators(result);
      return result;
    }

    public string AsSimpleString()
    {
      return AsString(true, false);
    }

    public string AsString()
    {
      return AsString(true, true);
    }

    public string AsString(bool includeEvaluators, bool includeProperties)
    {
      // No pools gives an empty string. One pool uses the pool's own text with roll-level parts
      // appended. Two or more pools use the comma-joined form.
      if (0 == DicePoolCount)
      {
        return NoPoolString();
      }
      if (1 == DicePoolCount)
      {
        var str = SinglePoolString(includeEvaluators, includeProperties);
        str += DeriveModifierString();
        if (0 < EvaluatorCount)
        {
          foreach (var e in Evaluators)
          {
            // SumDiceEvaluator is left out of the text. Each other evaluator adds a space and its
            // grammar string, so pool text "P", modifier text "M" and one evaluator "E" give "PM
            // E".
            if (!(e is Evaluators.SumDiceEvaluator))
            {
              str += string.Format(" {0}", e.GrammarString);
            }
          }

        }
        return str;
      }
      return MultiPoolString(includeEvaluators, includeProperties);
    }

    private static string NoPoolString()
    {
      return string.Empty;
    }

    private string SinglePoolString(bool includeEvaluators, bool includeProperties)
    {
      return m_pools[0].AsString(includeEvaluators, includeProperties);
    }

    private string MultiPoolString(bool includeEvaluators, bool includeProperties)
    {
      var rollStr = new StringBuilder();
      foreach (var pool in m_pools)
      {
        // Puts ", " only between pools, so pool strings "A" and "B" give "A, B".
        if (0 < rollStr.Length) rollStr.Append(", ");
        rollStr.Append(pool.AsString(includeEvaluators, includeProperties));
      }
      var modsEvalsPropsStr = StringForModsEvalsProps(includeEvaluators);
      // The roll-level modifier, evaluator and property text is added once for the whole roll,
      // after a single space, and left out when empty.
      if (!string.IsNullOrEmpty(modsEvalsPropsStr))
      {
        rollStr.Append(" ");
        rollStr.Append(modsEvalsPropsStr);
      }
      return rollStr.ToString();
    }

    public void AddDicePool(DicePool pool)
    {
      // Duplicates are allowed; only DicePoolAdded fires here, not PoolsChanged.
      m_pools.Add(pool);
      EventUtility.FireEvent(DicePoolAdded, this, new ObjectEventArgs<DicePool>(pool));
    }

    public void RemovePool(DicePool pool)
    {
      // List.Remove drops only the first pool that Equals the argument, and the event fires only
      // if a pool was removed.
      var wasRemoved = m_pools.Remove(pool);
      if (wasRemoved)
      {
        EventUtility.FireEvent(DicePoolRemoved, this, new ObjectEventArgs<DicePool>(pool));
      }
    }

    public void RemovePool(int index)
    {
      // Reads the pool before removing it so the event can carry it; an index out of range throws
      // before anything changes.
      var pool = m_pools[index];
      m_pools.RemoveAt(index);
      EventUtility.FireEvent(DicePoolRemoved, this, new ObjectEventArgs<DicePool>(pool));
    }

    public int DicePoolCount
    {
      get { return m_pools.Count; }
    }

    public DicePool DicePoolAt(int i)
    {
      return m_pools[i];
    }

    public IEnumerable<DicePool> DicePools
    {
      get { return m_pools; }
    }

    #region IUniquelyIdentified Members

    public Guid Id
    {
      get { return m_id; }
    }

    string IReferencable.Id
    {
      // Exposes the same Guid in its string form.
      get { return m_id.ToString(); }
    }
    #endregion

  }
}
