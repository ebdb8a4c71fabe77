/*
 * Models a kind of die as an ordered array of faces, each with a value and a display text, and
 * throws one of them through RandomNumberGenerator. Parsing with TryParse or FromString returns
 * the shared standard instance when the sides match, and a new Die otherwise. Equality compares
 * only the fudge flag and the number of sides, so a newly built d6 equals D6, and IsCustom relies
 * on that equality.
 */
using System;
using System.Globalization;
using Nortenia.Commons.Util;

namespace Nortenia.CyvoBex.Dice
{
  /// <summary>
  /// A kind of die: faces 1..N, or the fudge die dF with faces -1, 0 and +1. The standard dice are
  /// shared instances, and FromString hands them out for their text.
  /// </summary>
  [Serializable]
  public class Die
  {
    /// <summary>
    /// One face of a die: its value and the text shown for it.
    /// </summary>
    [Serializable]
    public class Face
    {
      private readonly int m_value;
      private readonly string m_text;

      internal Face(int value, string text)
      {
        m_value = value;
        m_text = text;
      }

      internal int Value
      {
        get { return m_value; }
      }

      internal string Text
      {
        get { return m_text; }
      }
    }

    public static readonly Die D2 = new Die(2);
    public static readonly Die D3 = new Die(3);
    public static readonly Die D4 = new Die(4);
    public static readonly Die D6 = new Die(6);
    public static readonly Die D8 = new Die(8);
    public static readonly Die D10 = new Die(10);
    public static readonly Die D12 = new Die(12);
    public static readonly Die D20 = new Die(20);
    public static readonly Die D30 = new Die(30);
    public static readonly Die D100 = new Die(100);
    /// <summary>
    /// The only die built here with the private constructor, and so the only one marked as fudge;
    /// its zero face is shown as a blank.
    /// </summary>
    public static readonly Die DF = new Die(new[] {new Face(-1, "-"), new Face(0, " "), new Face(1, "+")});

    /// <summary>
    /// The array order is the search order for TryParse and IsCustom.
    /// </summary>
    private static readonly Die[] StandardDice = {D2, D3, D4, D6, D8, D10, D12, D20, D30, D100, DF};

    private readonly Face[] m_faces;
    private readonly bool m_isFudge;

    public Die(int sidesCount)
    {
      // Faces are numbered 1..N, and their text is the number in invariant culture.
      if (sidesCount < 1) throw new ArgumentOutOfRangeException("sidesCount", sidesCount, "A die needs at least one side.");
      m_faces = new Face[sidesCount];
      for (int i = 0; i < sidesCount; i++)
      {
        m_faces[i] = new Face(i + 1, (i + 1).ToString(CultureInfo.InvariantCulture));
      }
    }

    private Die(Face[] faces)
    {
      m_faces = faces;
      m_isFudge = true;
    }

    public int SidesCount
    {
      get { return m_faces.Length; }
    }

    public bool IsCustom
    {
      // Array.IndexOf uses the overridden Equals, so new Die(6) is not custom but new Die(7) is.
      get { return 0 > Array.IndexOf(StandardDice, this); }
    }

    /// <summary>
    /// Throws one face at random, drawn from the project's RandomNumberGenerator.
    /// </summary>
    public DieResult Roll()
    {
      return new DieResult(this, m_faces[RandomNumberGenerator.Next(0, m_faces.Length)]);
    }

    public Face FaceFromFaceValue(int value)
    {
      foreach (Face face in m_faces)
      {
        if (face.Value == value) return face;
      }
      // Asking for 0 on a d6, or 2 on dF, throws.
      throw new ArgumentOutOfRangeException("value", value, string.Format("{0} has no face of that value.", this));
    }

    /// <summary>
    /// Reads the face text that DieResult.ToString writes, or a plain face value.
    /// </summary>
    public Face FaceFromFaceString(string text)
    {
      string trimmed = (text ?? string.Empty).Trim();
      foreach (Face face in m_faces)
      {
        // Both sides are trimmed, so blank or empty input matches dF's blank face, value 0.
        if (face.Text.Trim() == trimmed) return face;
      }
      int value;
      // On dF, "-1" matches no face text but parses to -1 and is then looked up by value.
      if (int.TryParse(trimmed, NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture, out value))
      {
        return FaceFromFaceValue(value);
      }
      throw new FormatException(string.Format("'{0}' is no face of {1}.", text, this));
    }

    /// <summary>
    /// Reads "d6", "d100", "d%" (d100), "dF" or "dN" for any other number of sides; standard text
    /// gives the shared instance.
    /// </summary>
    public static Die FromString(string text)
    {
      Die die;
      if (!TryParse(text, out die))
      {
        throw new FormatException(string.Format("'{0}' is no die.", text));
      }
      return die;
    }

    public static bool TryParse(string text, out Die die)
    {
      die = null;
      string trimmed = (text ?? string.Empty).Trim();
      // The text needs a 'd' or 'D' and at least one more character.
      if (trimmed.Length < 2 || char.ToLowerInvariant(trimmed[0]) != 'd') return false;
      string sides = trimmed.Substring(1);
      // "%" is turned into 100 before parsing, so "d%" yields D100.
      if (sides == "%") sides = "100";
      if (sides.Equals("F", StringComparison.OrdinalIgnoreCase))
      {
        die = DF;
        return true;
      }
      int sidesCount;
      // NumberStyles.None rejects signs and inner spaces, so "d-6" and "d+6" fail; a zero count
      // fails too.
      if (!int.TryParse(sides, NumberStyles.None, CultureInfo.InvariantCulture, out sidesCount) || sidesCount < 1) return false;
      // The !m_isFudge test stops "d3" from returning DF, which also has three faces; "d7" gets a
      // new instance on every call.
      die = Array.Find(StandardDice, d => !d.m_isFudge && d.SidesCount == sidesCount) ?? new Die(sidesCount);
      return true;
    }

    public override string ToString()
    {
      return m_isFudge ? "dF" : "d" + SidesCount.ToString(CultureInfo.InvariantCulture);
    }

    public override bool Equals(object obj)
    {
      if (ReferenceEquals(this, obj)) return true;
      var other = obj as Die;
      if (null == other) return false;
      // Faces are not compared, only their count and the fudge flag.
      return other.m_isFudge == m_isFudge && other.SidesCount == SidesCount;
    }

    public override int GetHashCode()
    {
      // Uses the same two fields as Equals, so equal dice hash alike.
      return (SidesCount * 397) ^ m_isFudge.GetHashCode();
    }

    public static bool operator ==(Die left, Die right)
    {
      // The static object.Equals also handles nulls, so two null dice compare equal.
      return Equals(left, right);
    }

    public static bool operator !=(Die left, Die right)
    {
      return !Equals(left, right);
    }
  }
}
