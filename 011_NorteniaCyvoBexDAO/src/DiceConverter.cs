/*
 * Converts dice domain objects (roll specs, pools, dice, modifiers, evaluators and roll results)
 * to and from their serializable data forms, in both directions. Composite objects convert their
 * children by calling the matching overload: a roll spec walks its pools, a pool its die,
 * modifiers and evaluators, and a roll result its spec, pool results and die results, down to
 * spawned results. Optional values cross only when their "specified" flag or null check allows it,
 * so an unset total or missing color scheme stays unset after a round trip. Evaluators are rebuilt
 * from a stored type name through the broker held by each converter instance.
 */
using System;
using System.Collections.Specialized;
using System.Drawing;
using Nortenia.CyvoBex.Data.Common.V1;
using Nortenia.CyvoBex.Data.Dice.V1;
using Nortenia.Commons.Util;
using Nortenia.Commons.Value;
using Nortenia.CyvoBex.Dice;

namespace Nortenia.CyvoBex.DAO
{
  public class DiceConverter : BaseDomainObjectConverter, IExternalIdentityDomainObjectConverter<DiceRoll, DiceRollSpecData>
  {
    /// <summary>
    /// Looks up an evaluator from its stored type name and property set;
    /// FromData(DiceEvaluatorData) is the only place it is used.
    /// </summary>
    private readonly IDiceEvaluatorBroker m_diceEvaluatorBroker = new DiceEvaluatorBroker();

    /// <summary>
    /// Used to reject a custom die with no definition and to report malformed named totals.
    /// </summary>
    private readonly ValueUtility m_valueUtility = new ValueUtility(typeof(DiceConverter));

    public DiceConverter()
      : base(null)
    {
    }
    #region ----  DiceRoll and DicePool ----

    /// <summary>
    /// Builds the pool from its count and die first, then adds modifiers and evaluators in data
    /// order. The color scheme is read only when its raw field is non-null, and ModifierTotal only
    /// when its specified flag is set, so a pool stored without a total keeps the DicePool default.
    /// </summary>
    public DicePool FromData(DicePoolData data)
    {
      var die = FromData(data.Die);
      var pool = new DicePool(data.Count, die);
      if (null != data.__ColorScheme)
      {
        pool.ColorScheme = FromData(data.ColorScheme);
      }

      foreach (var modifierData in data.Modifiers)
      {
        pool.AddModifier(FromData(modifierData));
      }

      if (data.__ModifierTotalSpecified)
      {
        pool.ModifierTotal = data.__ModifierTotal;
      }

      foreach (var evaluatorData in data.Evaluators)
      {
        pool.AddEvaluator(FromData(evaluatorData));
      }

      pool.Label = data.Name;

      return pool;
    }

    /// <summary>
    /// Mirrors FromData(DicePoolData): ColorScheme is left out when null, and ModifierTotal is
    /// written only when IsModifierTotalSpecified, which lets reading restore the same specified
    /// state.
    /// </summary>
    public DicePoolData ToData(DicePool obj)
    {
      var colorScheme = obj.ColorScheme;
      var dieData = ToData(obj.Die);
      var dieRoll = new DicePoolData
                      {
                        Count = (obj.DiceCount),
                        Die = (dieData),
                        Name = (obj.Label),
                      };
      if (null != colorScheme)
      {
        dieRoll.ColorScheme = ToData(colorScheme);
      }

      foreach (var modifier in obj.Modifiers)
      {
        dieRoll.Modifiers.Add(ToData(modifier));
      }

      if (obj.IsModifierTotalSpecified)
      {
        dieRoll.ModifierTotal = obj.ModifierTotal;
      }

      foreach (var evaluator in obj.Evaluators)
      {
        dieRoll.Evaluators.Add(ToData(evaluator));
      }

      return dieRoll;
    }
    #endregion

    #region ----  dice rolls and pools ----
    #region ----  DiceRollSpecs ----

    /// <summary>
    /// Each call assigns a new Guid, so reading the same data twice gives two rolls with different
    /// identities; pass a guid to the other overload to keep one.
    /// </summary>
    public DiceRoll FromData(DiceRollSpecData data)
    {
      return FromData(data, Guid.NewGuid());
    }

    public DiceRoll FromData(DiceRollSpecData data, Guid guid)
    {
      var diceRoll = new DiceRoll(guid);
      foreach (var poolData in data.DicePools)
      {
        var pool = FromData(poolData);
        diceRoll.AddDicePool(pool);
      }
      foreach (var modifierData in data.Modifiers)
      {
        diceRoll.AddModifier(FromData(modifierData));
      }

      if (data.__ModifierTotalSpecified)
      {
        diceRoll.ModifierTotal = data.__ModifierTotal;
      }

      foreach (var evaluatorData in data.Evaluators)
      {
        diceRoll.AddEvaluator(FromData(evaluatorData));
      }

      diceRoll.Label = data.Name;
      // A missing image or an empty Uri gives DiceRoll.DefaultImage; otherwise the reference is
      // parsed with the default image's value as the fallback.
      diceRoll.Image = ((null == data.__Image) || string.IsNullOrEmpty(data.Image.Uri)) ? DiceRoll.DefaultImage : ParseContentRefData(data.Image, DiceRoll.DefaultImage.Value);

      return diceRoll;
    }

    public DiceRollSpecData ToData(DiceRoll obj)
    {
      var diceRoll = new DiceRollSpecData { Name = (obj.Label) };
      foreach (var pool in obj.DicePools)
      {
        diceRoll.DicePools.Add(ToData(pool));
      }
      foreach (var modifier in obj.Modifiers)
      {
        diceRoll.Modifiers.Add(ToData(modifier));
      }

      if (obj.IsModifierTotalSpecified)
      {
        diceRoll.ModifierTotal = obj.ModifierTotal;
      }

      foreach (var evaluator in obj.Evaluators)
      {
        diceRoll.Evaluators.Add(ToData(evaluator));
      }
      // The image is written only when it differs from DefaultImage; on reading, an absent image
      // becomes DefaultImage again.
      if (obj.Image != DiceRoll.DefaultImage)
      {
        diceRoll.Image = ToData(obj.Image.Spec);
      }
      return diceRoll;
    }

    /// <summary>
    /// Stores a reflection-friendly type name so the broker can locate the evaluator type when
    /// reading, and copies each property as a key/value pair.
    /// </summary>
    private static DiceEvaluatorData ToData(IDiceEvaluator evaluator)
    {
      var evaluatorData = new DiceEvaluatorData() { TypeName = ReflectionUtility.GetReflectionFriendlyTypeName(evaluator.GetType()) };
      var properties = evaluator.GetProperties();
      foreach (string key in properties.Keys)
      {
        evaluatorData.Properties.Add(new KeyValuePairData { Key = key, Value = properties[key] });
      }

      return evaluatorData;
    }

    private IDiceEvaluator FromData(DiceEvaluatorData data)
    {
      // StringDictionary keys are case-insensitive and Add throws ArgumentException on a duplicate
      // key, so data holding the same key twice, even with different case, makes reading fail.
      var properties = new StringDictionary();
      foreach (var property in data.Properties)
      {
        properties.Add(property.Key, property.Value);
      }

      return m_diceEvaluatorBroker.GetEvaluator(data.TypeName, properties);
    }

    private static Modifier FromData(ModifierData data)
    {
      var modifier = new Modifier(data.__ModifierType, data.Value) 
                       { 
                         AppliesTo = data.__AppliesTo,
                         Condition = data.__Condition,
                         Description = data.__Description
                       };
      return modifier;
    }
    #endregion
    #endregion
    #region ----  Dice ----

    public DieData ToData(Die obj)
    {
      DieDefinitionData dieDefinition = null;
      DieTypeEnumData dieTypeEnum;
      // A custom die is stored as the Custom type plus a definition holding its display text and
      // side count; no faces are stored.
      if (obj.IsCustom)
      {
        dieTypeEnum = DieTypeEnumData.Custom;
        dieDefinition = new DieDefinitionData { DisplayName = obj.ToString(), NumberOfSides = obj.SidesCount, __DieFaces = null };
      }
      else
      {
        // A standard die's ToString text must exactly match a DieTypeEnumData member name for this
        // parse to succeed.
        dieTypeEnum = ParseUtility.ParseEnum<DieTypeEnumData>(obj.ToString());
      }
      var dieData = new DieData { DieType = (dieTypeEnum), DieDefinition = (dieDefinition) };
      return dieData;
    }

    public Die FromData(DieData data)
    {
      if (data.DieType == DieTypeEnumData.Custom)
      {
        // Custom data without a definition is rejected; only the side count is read back, so the
        // display name written by ToData is not restored.
        m_valueUtility.InvalidIfNull(data.DieDefinition, "DieDefinition");
        return new Die(data.DieDefinition.NumberOfSides);
      }
      return Die.FromString(data.DieType.ToString());
    }

    public DieResultData ToData(DieResult dieResult)
    {
      var die = ToData(dieResult.Die);
      var dr = new DieResultData { Die = (die), DisplayValue = (dieResult.DisplayValue), EvaluatedValue = (dieResult.Contribution), FaceValue = (dieResult.Value) };
      foreach (var spawn in dieResult.SpawnedResults)
      {
        dr.SpawnedResults.Add(ToData(spawn));
      }

      return dr;
    }

    public DieResult FromData(DieResultData data)
    {
      var die = FromData(data.Die);
      // The face is recovered from the stored face value through the die, while Contribution and
      // DisplayValue are restored as stored; spawned results are converted recursively and added
      // in data order.
      var face = die.FaceFromFaceValue(data.FaceValue);
      var result = new DieResult(die, face) { Contribution = (data.EvaluatedValue), DisplayValue = (data.DisplayValue) };
      foreach (var spawnData in data.SpawnedResults)
      {
        var spawnResult = FromData(spawnData);
        result.AddSpawn(spawnResult);
      }
      return result;
    }

    public DiceRollResultData ToData(DiceRollResult result)
    {
      var diceRollResult = new DiceRollResultData
                             {
                               DiceRollSpec = ToData(result.RollSpec)
                             };

      if (result.Total.HasValue)
      {
        diceRollResult.RollValue = result.Total.Value;
      }

      foreach (var poolResult in result.PoolResults)
      {
        diceRollResult.DicePoolResults.Add(ToData(poolResult));
      }

      if (result.HasNamedTotals)
      {
        foreach (var nt in result.NamedTotals)
        {
          // Each named total is stored as "name=value"; FromData splits this into exactly a name
          // and an integer.
          diceRollResult.NamedTotals.Add(nt.Name + "=" + nt.Value);
        }
      }

      return diceRollResult;
    }

    public DiceRollResult FromData(DiceRollResultData data)
    {
      var spec = FromData(data.DiceRollSpec);

      // Total stays null unless the data flags a roll value, so "no total" and a total of zero
      // stay distinct.
      int? roll = null;
      if(data.__RollValueSpecified)
      {
        roll = data.RollValue;
      }
      var result = new DiceRollResult(spec) { Total = roll };
      foreach (var poolResultData in data.DicePoolResults)
      {
        result.AddDicePoolResult(FromData(poolResultData));
      }

      // Populate named totals if present
      if(null != data.__NamedTotals)
      {
        foreach (var namedTotal in data.NamedTotals)
        {
          // Spaces count as separators and empty pieces are dropped, so "Hits=3" and "Hits = 3"
          // both give ["Hits","3"], while "Big Hits=3" gives three pieces and is skipped by the
          // check below.
          var segments = namedTotal.Split(new [] {'=', ' '}, StringSplitOptions.RemoveEmptyEntries);
          if(m_valueUtility.WarnIfTrue(segments.Length != 2, string.Format("Invalid named total '{0}'.", namedTotal)))
          {
            continue;
          }
          var name = segments[0];
          int value;
          // Entries whose value is not an integer are skipped rather than stopping the read, so
          // the remaining named totals are still added.
          if(m_valueUtility.WarnIfTrue(!int.TryParse(segments[1], out value), string.Format("Invalid value in named total '{0}'.", namedTotal)))
          {
            continue;
          }
          result.AddNamedTotal(name, value);
        }
      }

      return result;
    }

    public DicePoolResultData ToData(DicePoolResult obj)
    {
      var dieResult = new DicePoolResultData
                        {
                          DicePool = (ToData(obj.DicePool))
                        };

      if (obj.Total.HasValue)
      {
        dieResult.RollValue = obj.Total.Value;
      }

      foreach (var result in obj.DieResults)
      {
        dieResult.Rolls.Add(ToData(result));
      }
      return dieResult;
    }

    public DicePoolResult FromData(DicePoolResultData data)
    {
      // The array is sized to the stored roll count and filled in data order, so die results keep
      // their sequence; the pool itself is converted afterwards.
      var rolls = new DieResult[data.Rolls.Count];
      int i = 0;
      foreach (var resultData in data.Rolls)
      {
        rolls[i++] = (FromData(resultData));
      }

      var pool = FromData(data.DicePool);
      int? rollValue = null;
      if (data.__RollValueSpecified)
      {
        rollValue = data.RollValue;
      }
      return new DicePoolResult(pool, rolls) { Total = rollValue };
    }

    /// <summary>
    /// Copies all five modifier fields, which FromData(ModifierData) reads back from the raw
    /// fields.
    /// </summary>
    private static ModifierData ToData(Modifier modifier)
    {
      return new ModifierData
               {
                 Value = modifier.Value,
                 ModifierType = modifier.ModifierType,
                 Description = modifier.Description,
                 Condition = modifier.Condition,
                 AppliesTo = modifier.AppliesTo
               };
    }
    #endregion
  }
}
