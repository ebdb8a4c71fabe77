/*
 * Parses dice notation in one left-to-right pass over m_text, with the cursor m_pos as the only
 * state. Each Read/Try helper consumes what it matched and leaves m_pos after it; the Try helpers
 * and ReadSelectorItem put m_pos back when they do not match. ParsePools resets both fields and
 * builds one DiceRollBuilder per pool, routing each modifier, label and evaluator either to the
 * current pool or to the first builder, which stands for the roll. Parse then joins the later
 * pools onto the first builder's DiceRoll. Because the fields are reused, one Parser instance
 * handles one text at a time.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using Nortenia.CyvoBex.Dice.Evaluators;
using Nortenia.CyvoBex.Dice.Selectors;
using Nortenia.CyvoBex.Resources;

namespace Nortenia.CyvoBex.Dice
{
  /// <summary>
  /// Dice notation, case-insensitive, as the rollers write it:
  /// <code>
  /// roll     := pool {',' pool} [±int] {eval}
  /// pool     := [count] 'd' (sides | 'F' | '%') ['{' name '=' value {';' name '=' value} '}'] [±int] {eval} ['(' label ')']
  /// eval     := ('keep' | 'drop' | 'reroll' | 'explode' | 'spawn') selector | '*' | '&gt;' | '&lt;'
  ///           | 'Sort High-to-Low' | 'Sort Low-to-High' | 'count successes' '{' int {',' int} '}' | 'HeroKD' | 'HeroND'
  /// selector := 'all' | '*' | ['up to' N] item {',' item};  item := 'highest' [N] | 'lowest' [N] | int['s']
  /// </code>
  /// A modifier written straight after the die belongs to the pool; any other modifier, and every
  /// evaluator after it, after a label or after HeroKD/HeroND, belongs to the roll.
  /// </summary>
  public class DiceRollGrammar
  {
    public class Parser
    {
      /// <summary>
      /// The text being parsed; a null input becomes empty, so a null text fails as "a die such as
      /// d6".
      /// </summary>
      private string m_text;
      /// <summary>
      /// Index of the next unread character, never decreased below where a successful read left it.
      /// </summary>
      private int m_pos;

      /// <summary>
      /// Throws FormatException on text that is no dice roll.
      /// </summary>
      public DiceRoll Parse(string text)
      {
        List<DiceRollBuilder> pools = ParsePools(text);
        // ParsePools either throws or returns at least one builder, so index 0 exists; the first
        // builder's DiceRoll already holds the roll modifier and the roll evaluators.
        DiceRoll roll = pools[0].DiceRoll;
        for (int i = 1; i < pools.Count; i++)
        {
          roll.AddDicePool(pools[i].DicePool);
        }
        return roll;
      }

      /// <summary>
      /// The first pool of the text, without the roll-level parts.
      /// </summary>
      internal DicePool ParsePool(string text)
      {
        // Index 0 always exists here for the same reason as in Parse.
        return ParsePools(text)[0].DicePool;
      }

      /// <summary>
      /// One builder per pool; the first also holds the roll-level modifier and evaluators.
      /// </summary>
      private List<DiceRollBuilder> ParsePools(string text)
      {
        m_text = text ?? string.Empty;
        m_pos = 0;
        var pools = new List<DiceRollBuilder>();
        DiceRollBuilder pool = null;
        // Position just past the current pool's die and property braces; a sign found exactly here
        // belongs to the pool.
        int headEnd = 0;
        // Once poolClosed is set, evaluators go to the roll; once rollPartSeen is set, a ',' no
        // longer starts a new pool and instead fails in ReadEvaluator as "an evaluator".
        bool poolClosed = true, rollModifierSet = false, rollPartSeen = false;
        while (true)
        {
          SkipWhitespace();
          // The first pass always reads a pool head. For example "2d6, 1d8 keep highest" gives two
          // pools, and the evaluator belongs to the second.
          if (null == pool || (Peek() == ',' && !rollPartSeen))
          {
            if (null != pool) m_pos++;
            pool = ReadPoolHead();
            pools.Add(pool);
            // Taken before the next SkipWhitespace: "2d6+1" gives the pool modifier +1, while "2d6
            // +1" puts +1 on the roll because the space moves m_pos past headEnd.
            headEnd = m_pos;
            poolClosed = false;
            continue;
          }
          if (AtEnd) break;
          char c = Peek();
          // A label is taken only while the pool is open and then closes it. A '(' after the pool
          // is closed falls through to ReadEvaluator and throws.
          if (c == '(' && !poolClosed)
          {
            pool.Label = ReadLabel();
            poolClosed = true;
          }
          else if (c == '+' || c == '-')
          {
            bool glued = m_pos == headEnd;
            int value = ReadSignedInt();
            if (glued)
            {
              pool.DicePoolModifierTotal = value;
            }
            else
            {
              // A second roll-level modifier, as in "1d6 +1 +2", is rejected.
              if (rollModifierSet) throw Error("one roll modifier only");
              pools[0].DiceRollModifierTotal = value;
              // A roll modifier closes the current pool and stops further pools, so everything
              // after it belongs to the roll.
              rollModifierSet = rollPartSeen = poolClosed = true;
            }
          }
          else
          {
            bool rollOnly;
            IDiceEvaluator evaluator = ReadEvaluator(out rollOnly);
            // HeroKD and HeroND close the pool, so they and every evaluator after them attach to
            // the roll.
            poolClosed |= rollOnly;
            if (poolClosed)
            {
              pools[0].AddDiceRollResultEvaluator(evaluator);
              rollPartSeen = true;
            }
            else
            {
              pool.AddDicePoolResultEvaluator(evaluator);
            }
          }
        }
        return pools;
      }

      private DiceRollBuilder ReadPoolHead()
      {
        var builder = new DiceRollBuilder();
        SkipWhitespace();
        // The count is optional: "d6" means one die. At the end of the text, Peek gives '\0',
        // which is no digit.
        builder.NumberOfDice = char.IsDigit(Peek()) ? ReadInt() : 1;
        if (char.ToLowerInvariant(Peek()) != 'd') throw Error("a die such as d6");
        // The scan swallows letters, digits and '%', so a word evaluator needs a space after the
        // die: "3d6 keep highest 2" parses, but "3d6keep" is read as one die text and rejected.
        int start = m_pos++;
        while (!AtEnd && (char.IsLetterOrDigit(Peek()) || Peek() == '%')) m_pos++;
        Die die;
        if (!Die.TryParse(m_text.Substring(start, m_pos - start), out die)) throw Error("a die such as d6", start);
        builder.Die = die;
        if (Peek() == '{')
        {
          // Properties end at the first '}' and are split on ';', with names and values trimmed.
          // Every entry needs an '=', so "{}" throws "name=value".
          int end = m_text.IndexOf('}', m_pos);
          if (end < 0) throw Error("'}'");
          foreach (string property in m_text.Substring(m_pos + 1, end - m_pos - 1).Split(';'))
          {
            int equals = property.IndexOf('=');
            if (equals < 0) throw Error("name=value");
            builder.AddProperty(property.Substring(0, equals).Trim(), property.Substring(equals + 1).Trim());
          }
          m_pos = end + 1;
        }
        return builder;
      }

      private IDiceEvaluator ReadEvaluator(out bool rollOnly)
      {
        rollOnly = false;
        char c = Peek();
        // '*' explodes the dice that show the die's maximum; '>' and '<' sort high-to-low and
        // low-to-high.
        if (c == '*' || c == '>' || c == '<')
        {
          m_pos++;
          if (c == '*') return new SpawnDiceEvaluator(new SelectMatchesDieMax());
          return c == '>' ? (IDiceEvaluator) new SortHighToLowDiceEvaluator() : new SortLowToHighDiceEvaluator();
        }
        int start = m_pos;
        // ReadWord reads letters only, so the hyphenated sort orders are matched afterwards with
        // TryKeyword.
        string word = ReadWord().ToLowerInvariant();
        switch (word)
        {
          case "keep":
            return new KeepDiceEvaluator(ReadSelector());
          case "drop":
            return new DropDiceEvaluator(ReadSelector());
          case "reroll":
            return new RerollDiceEvaluator(ReadSelector());
          case "explode":
          case "spawn":
            return new SpawnDiceEvaluator(ReadSelector());
          case "sort":
            SkipWhitespace();
            if (TryKeyword("high-to-low")) return new SortHighToLowDiceEvaluator();
            if (TryKeyword("low-to-high")) return new SortLowToHighDiceEvaluator();
            throw Error("High-to-Low or Low-to-High");
          case "count":
            SkipWhitespace();
            if (!TryKeyword("successes")) throw Error("'successes'");
            return new CountSuccessesDiceEvaluator(ReadBracedValues());
          case "herokd":
            rollOnly = true;
            return new HeroKillingDamageDiceEvaluator();
          case "heround":
            rollOnly = true;
            return new HeroNormalDamageDiceEvaluator();
        }
        // The explode verb from the product resources is accepted too, compared without regard to
        // case.
        if (word.Length > 0 && word.Equals(ProductResources.str_DiceEvaluator_Explode_verb, StringComparison.OrdinalIgnoreCase))
        {
          return new SpawnDiceEvaluator(ReadSelector());
        }
        // The error points at the start of the unrecognised word rather than at the point reading
        // stopped.
        throw Error("an evaluator", start);
      }

      private IDiceSelector ReadSelector()
      {
        SkipWhitespace();
        // Set by "up to N" or by a number after highest or lowest, with the last one winning:
        // "keep highest 2" gives the items {"highest"} and the count 2.
        int? count = null;
        if (TryKeyword("up"))
        {
          SkipWhitespace();
          if (!TryKeyword("to")) throw Error("'to'");
          SkipWhitespace();
          count = ReadInt();
        }
        var values = new List<string>();
        do
        {
          SkipWhitespace();
          string item = ReadSelectorItem();
          if (null == item) throw Error("dice to select");
          values.Add(item);
          if (item == "highest" || item == "lowest")
          {
            // If no number follows, the cursor goes back before the skipped whitespace.
            int afterWord = m_pos;
            SkipWhitespace();
            if (char.IsDigit(Peek())) count = ReadInt();
            else m_pos = afterWord;
          }
        } while (TryItemSeparator());
        return DiceSelectorBroker.DeriveDiceSelector(values.ToArray(), count);
      }

      /// <summary>
      /// "highest", "lowest", "all", "*" or a face value with an optional "s"; null when none is here.
      /// </summary>
      private string ReadSelectorItem()
      {
        if (TryKeyword("all")) return "all";
        if (Peek() == '*')
        {
          m_pos++;
          return "*";
        }
        if (TryKeyword("highest")) return "highest";
        if (TryKeyword("lowest")) return "lowest";
        int start = m_pos;
        // A face value may be negative, for example "-1" for a fudge die.
        if (Peek() == '-') m_pos++;
        if (!char.IsDigit(Peek()))
        {
          m_pos = start;
          return null;
        }
        while (char.IsDigit(Peek())) m_pos++;
        string value = m_text.Substring(start, m_pos - start);
        // "6" and "6s" both yield the item "6s", because an "s" is always appended.
        if (char.ToLowerInvariant(Peek()) == 's') m_pos++;
        // A letter right after the number means this is no face value: "1st" and the "1d8" of a
        // following pool give null.
        if (char.IsLetterOrDigit(Peek()))
        {
          m_pos = start;
          return null;
        }
        return value + "s";
      }

      /// <summary>
      /// Takes a ',' only when another selector item follows it; otherwise it separates pools.
      /// </summary>
      private bool TryItemSeparator()
      {
        // In "keep 5, 6" the comma joins the items, but in "keep 6, 1d8" the "1d8" is no item, so
        // the comma is left for ParsePools to start a new pool.
        int start = m_pos;
        SkipWhitespace();
        if (Peek() == ',')
        {
          m_pos++;
          SkipWhitespace();
          int itemStart = m_pos;
          if (null != ReadSelectorItem())
          {
            // The cursor goes back to the item's start so the caller's loop reads the item itself.
            m_pos = itemStart;
            return true;
          }
        }
        m_pos = start;
        return false;
      }

      private List<int> ReadBracedValues()
      {
        var values = new List<int>();
        SkipWhitespace();
        // Count successes needs braces, as in "count successes {5, 6}"; each value may be signed.
        if (Peek() != '{') throw Error("'{'");
        do
        {
          m_pos++;
          SkipWhitespace();
          values.Add(ReadSignedInt());
          SkipWhitespace();
        } while (Peek() == ',');
        if (Peek() != '}') throw Error("'}'");
        m_pos++;
        return values;
      }

      private string ReadLabel()
      {
        // Parentheses may nest and the outer pair is dropped: "(Fire (area))" gives "Fire (area)".
        // A label that is never closed throws "')'".
        int depth = 0, start = m_pos + 1;
        do
        {
          if (AtEnd) throw Error("')'");
          if (Peek() == '(') depth++;
          else if (Peek() == ')') depth--;
          m_pos++;
        } while (depth > 0);
        return m_text.Substring(start, m_pos - start - 1);
      }

      private string ReadWord()
      {
        int start = m_pos;
        while (char.IsLetter(Peek())) m_pos++;
        return m_text.Substring(start, m_pos - start);
      }

      private bool TryKeyword(string keyword)
      {
        if (string.Compare(m_text, m_pos, keyword, 0, keyword.Length, StringComparison.OrdinalIgnoreCase) != 0) return false;
        // The keyword must end at a non-letter, so "up" does not match "upper". A digit may follow
        // straight away: "highest2" reads as highest with count 2.
        if (m_pos + keyword.Length < m_text.Length && char.IsLetter(m_text[m_pos + keyword.Length])) return false;
        m_pos += keyword.Length;
        return true;
      }

      private int ReadSignedInt()
      {
        int sign = 1;
        if (Peek() == '+' || Peek() == '-')
        {
          sign = Peek() == '-' ? -1 : 1;
          m_pos++;
          // Whitespace may separate the sign from the digits: "- 2" reads as -2.
          SkipWhitespace();
        }
        return sign * ReadInt();
      }

      private int ReadInt()
      {
        int start = m_pos;
        while (char.IsDigit(Peek())) m_pos++;
        int value;
        // NumberStyles.None accepts plain digits only. When no digits are here, or the value is
        // larger than int.MaxValue, a FormatException is thrown at the number's start.
        if (!int.TryParse(m_text.Substring(start, m_pos - start), NumberStyles.None, CultureInfo.InvariantCulture, out value))
        {
          throw Error("a number", start);
        }
        return value;
      }

      private void SkipWhitespace()
      {
        while (!AtEnd && char.IsWhiteSpace(Peek())) m_pos++;
      }

      private bool AtEnd
      {
        get { return m_pos >= m_text.Length; }
      }

      private char Peek()
      {
        // '\0' at the end is neither a digit, a letter nor whitespace, so the character tests fail
        // there without separate bounds checks.
        return AtEnd ? '\0' : m_text[m_pos];
      }

      private FormatException Error(string expected)
      {
        return Error(expected, m_pos);
      }

      private FormatException Error(string expected, int position)
      {
        return new FormatException(string.Format("Expected {0} at position {1} of dice roll '{2}'.", expected, position, m_text));
      }
    }
  }
}
