/*
 * Converts character token surface objects to and from persisted surface data using three extra
 * string properties. When writing, it stores the character's id and name, and the owner's id only
 * if the character has an owning participant. When reading, Instantiate parses the token Guid,
 * requires the id and name, and resolves a character reference through a DAO-backed converter. If
 * that reference does not resolve, it builds a new placeholder Character from the stored values.
 */
using System;
using Nortenia.CommonInterfaces;
using Nortenia.Commons.Util;
using Nortenia.Commons.Value;
using Nortenia.CyvoBex.DAO;
using Nortenia.CyvoBex.Interfaces;
using Nortenia.CyvoBex.Interfaces.Surfaces;
using Nortenia.CyvoBex.Data.Surface.V1;
using Nortenia.Surface;
using Nortenia.Surface.DAO;

namespace Nortenia.CyvoBex.Characters
{
  /// <summary>
  /// Converts between a <see cref="CharacterTokenSurfaceObject"/> object and XML persisted formatted.
  /// </summary>
  public class CharacterTokenSurfaceObjectConverter: AbstractSurfaceObjectConverter
  {
      #region Keys

      /// <summary>
      /// These strings are the property names written into the persisted data, so changing them
      /// stops earlier saved data from being read back.
      /// </summary>
      private static class Keys
      {
          public const string CharacterId     = "CharacterId";
          public const string CharacterName   = "CharacterName";
          public const string CharacterOwner  = "CharacterOwner";
      }

      #endregion
      
      private readonly ICyvoBexDAO m_dao;
      private readonly DomainObjectRefConverter m_domainObjRefConverter;

      #region create

      public CharacterTokenSurfaceObjectConverter(IContentResolver contentResolver, ICyvoBexDAO dao) : base(contentResolver)
      {
          m_dao = dao;
          m_domainObjRefConverter = new DomainObjectRefConverter(m_dao);
      }
      #endregion

      #region nothing
      private static readonly Action<IDomainObject> DoNothing = m_ => {};
      #endregion

      #region logger

      private const string LogName = "Nortenia.CyvoBex.Characters.CharacterTokenSurfaceObjectConverter";
      private static readonly LogHelper s_logger = new LogHelper(LogName);
      private static readonly TypeUtility s_typeUtility = new TypeUtility(s_logger);

      #endregion
      protected override ISurfaceObject Instantiate(SurfaceObjectData dat)
      {
          // For now, Guid's are totally locally defined.
          var guid = Guid.Parse(dat.Id);       
          string characterId = RequireExtraStringProperty(Keys.CharacterId, dat);
          string charName = RequireExtraStringProperty(Keys.CharacterName, dat);
          // The owner is optional: it is absent when the character had no owning participant, and
          // then defaults to null.
          string charOwner = GetExtraStringProperty(Keys.CharacterOwner, dat, null);

          var charRef = new DomainObjectRef(charName, CyvoBexObjectTypeEnum.Character.ToString(), characterId){Owner = charOwner};
          s_logger.LogDebugFormat("Resolving character {0}, name={1}, owner={2}.", characterId, charName, charOwner);
          // The as-cast yields null both when nothing resolves and when the resolved object is not
          // a Character.
          var character = m_domainObjRefConverter.Resolve(charRef) as Domain.Character;

          if (null == character)
          {
            s_logger.LogWarningFormat("Should never return null.  Should always get a placeholder character, but character referenced by CharacterTokenSurfaceObject ({0}) is not yet in context.  Creating a placeholder and will watch for its arrival.", charRef);
            // The placeholder carries only the persisted id, name and owner.
            character = new Domain.Character(characterId, charName, charOwner);
          }

          return new CharacterTokenSurfaceObject(guid, character);
      }

      protected override void AddExtraPropertiesToData(ISurfaceObject obj, SurfaceObjectData data)
      {
          // Only CharacterTokenSurfaceObject instances are expected here.
          var type = s_typeUtility.RequireType<CharacterTokenSurfaceObject>(obj);
          PutExtraProperty(Keys.CharacterId, type.Character.Id, data);
          PutExtraProperty(Keys.CharacterName, type.Character.Name, data);
          // The owner is written only when the character has an owning participant.
          if (null != type.Character.OwningParticipant)
              PutExtraProperty(Keys.CharacterOwner, type.Character.OwningParticipant.Id, data);
      }

      /// <summary>
      /// Nothing is needed here because Instantiate already reads every extra property this
      /// converter writes.
      /// </summary>
      protected override void LoadExtraPropertiesFromData(ISurfaceObject obj, SurfaceObjectData data)
      {
      }
  }
}
