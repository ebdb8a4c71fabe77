/*
 * Converts die surface objects to and from stored surface data through extra properties. Saving
 * writes the die spec and both colors, plus the result only when the die has one. Loading requires
 * the die spec, falls back to WhiteSmoke and DarkRed for missing colors, restores the result face
 * when present and keeps the stored id.
 */
using System;
using System.Drawing;
using Nortenia.CommonInterfaces;
using Nortenia.Commons.UI;
using Nortenia.Commons.Util;
using Nortenia.CyvoBex.Dice;
using Nortenia.CyvoBex.Data.Surface.V1;
using Nortenia.Surface.DAO;
using Nortenia.CyvoBex.Interfaces.Surfaces;

namespace Nortenia.CyvoBex.DiceUX
{
  internal class DieSurfaceObjectConverter
    : AbstractSurfaceObjectConverter
  {
    /// <summary>
    /// Property names shared by loading and saving; a round trip depends on both using the same
    /// key.
    /// </summary>
    private static class Keys
    {
      public const string Die = "Die";
      public const string NumberColor = "NumberColor";
      public const string DieColor = "DieColor";
      public const string DieResult = "DieResult";
    }

    readonly TypeUtility m_typeUtility = new TypeUtility(typeof(DieSurfaceObjectConverter));

    public DieSurfaceObjectConverter(IContentResolver contentResolver) : base(contentResolver)
    {
    }

    protected override ISurfaceObject Instantiate(SurfaceObjectData dat)
    {
      // Only the die spec is required; each color falls back to a default when its key is absent.
      Die dieSpec = RequireExtraProperty(Keys.Die, dat, Die.FromString);
      Color numberColor = GetExtraProperty(Keys.NumberColor, dat, ColorUtility.ParseColor, Color.WhiteSmoke);
      Color dieColor = GetExtraProperty(Keys.DieColor, dat, ColorUtility.ParseColor, Color.DarkRed);

      DieInstance dieInstance = new DieInstance(dieSpec, numberColor, dieColor);

      // An absent DieResult key leaves Result null, which matches saving, where a die without a
      // result writes no key.
      string dieResult = FindExtraProperty(Keys.DieResult, dat);
      if (dieResult != null)
      {
        Die.Face face = dieSpec.FaceFromFaceString(dieResult);
        dieInstance.Result = new DieResult(dieSpec, face);
      }
      // Guid.Parse throws a FormatException when the stored id is not a valid GUID.
      return new DieSurfaceObject(Guid.Parse(dat.Id), dieInstance);
    }

    protected override void AddExtraPropertiesToData(ISurfaceObject obj, SurfaceObjectData data)
    {
      // RequireType checks that obj is a DieSurfaceObject before its die instance is read.
      DieSurfaceObject dieSurfaceObject = m_typeUtility.RequireType<DieSurfaceObject>(obj);
      PutExtraProperty(Keys.Die, dieSurfaceObject.DieInstance.Die.ToString(), data);
      PutExtraProperty(Keys.DieColor, ColorUtility.ToString(dieSurfaceObject.DieInstance.DieColor), data);
      PutExtraProperty(Keys.NumberColor, ColorUtility.ToString(dieSurfaceObject.DieInstance.NumberColor), data);
      if (dieSurfaceObject.DieInstance.Result != null)
      {
        PutExtraProperty(Keys.DieResult, dieSurfaceObject.DieInstance.Result, data);
      }
    }

    protected override void LoadExtraPropertiesFromData(ISurfaceObject obj, SurfaceObjectData data)
    {
    }
  }
}
