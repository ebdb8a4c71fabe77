/*
 * Holds the user's identity settings (id, names, email, test-user flag) as user-scoped properties
 * with value equality. Equals and == compare all five values, while the hash combines only the
 * four strings. SaveAs copies the values into a second instance bound to an INI file and saves
 * that one.
 */
using System.IO;
using Nini.Config;
using Nortenia.Commons.Config;

namespace Nortenia.CyvoBex.Config
{
   public interface IUserEssentialsConfig : IConfigSet
   {
      string UserId { get; set; }
      string UserName { get; set; }
      string RealName { get; set; }
      string EmailAddress { get; set; }
      bool IsTestUser { get; set; }
      void SaveAs( string filepath );
   }

   public class UserEssentialsConfig : AbstractConfig, IUserEssentialsConfig
   {
      private const string SectionName = "UserEssentials";

      private readonly StringConfigProperty m_userid =
         new StringConfigProperty( "UserEssentials", "UserId", ConfigScope.User, null );

      private readonly StringConfigProperty m_username =
         new StringConfigProperty( "UserEssentials", "UserName", ConfigScope.User, null );

      private readonly StringConfigProperty m_realName =
         new StringConfigProperty( "UserEssentials", "RealName", ConfigScope.User, null );

      private readonly StringConfigProperty m_emailAddress =
         new StringConfigProperty( "UserEssentials", "EmailAddress", ConfigScope.User, null );

      private readonly BoolConfigProperty m_isTestUser =
         new BoolConfigProperty( "UserEssentials", "IsTestUser", ConfigScope.User, false );

      public UserEssentialsConfig( ISettingsSource settingsSource )
         : base( settingsSource )
      {
         Properties = new IConfigProperty[]
         {
            m_userid,
            m_realName,
            m_username,
            m_emailAddress,
            m_isTestUser
         };
      }

      /// <summary>
      /// Puts each of the five values on its own CRLF-separated line. A null string, which is the
      /// default for all four strings, shows as nothing after the equals sign.
      /// </summary>
      public override string ToString()
      {
         return string.Format( "UserId = {0},\r\nUserName = {1},\r\nRealName = {2},\r\nEmailAddress = {3},\r\nIsTestUser = {4}", UserId, UserName, RealName, EmailAddress, IsTestUser );
      }

      /// <summary>
      /// Compares each pair with static object.Equals, which is null-safe and compares strings by
      /// content and the bools by value. The argument must not be null, because its properties are
      /// read directly.
      /// </summary>
      protected bool Equals( UserEssentialsConfig other )
      {
         return Equals( UserId, other.UserId ) && Equals( UserName, other.UserName ) && Equals( RealName, other.RealName ) && Equals( EmailAddress, other.EmailAddress ) && Equals( IsTestUser, other.IsTestUser );
      }

      /// <summary>
      /// Static object.Equals handles nulls first: two nulls are equal and one null is not.
      /// Otherwise it calls the Equals(object) override below.
      /// </summary>
      public static bool operator ==( UserEssentialsConfig left, UserEssentialsConfig right )
      {
         return Equals( left, right );
      }

      public static bool operator !=( UserEssentialsConfig left, UserEssentialsConfig right )
      {
         return !Equals( left, right );
      }

      /// <summary>
      /// Requires the exact same runtime type, so a subclass instance never equals a plain
      /// UserEssentialsConfig even when its values match.
      /// </summary>
      public override bool Equals( object obj )
      {
         if (ReferenceEquals( null, obj ))
            return false;
         if (ReferenceEquals( this, obj ))
            return true;
         if (obj.GetType() != GetType())
            return false;
         return Equals( (UserEssentialsConfig)obj );
      }

      public override int GetHashCode()
      {
         // ReSharper disable NonReadonlyFieldInGetHashCode
         int result = UserId != null ? UserId.GetHashCode() : 0;
         // Each step multiplies by 397 and XORs in the next hash, with null counting as 0. For
         // example, UserId hash 1 and UserName hash 2 give 1*397 ^ 2 = 399. IsTestUser is left
         // out, which still keeps equal objects hashing equal. Changing a value while the object
         // is a hash key leaves it under a stale hash.
         result = ( result * 397 ) ^ ( UserName != null ? UserName.GetHashCode() : 0 );
         result = ( result * 397 ) ^ ( RealName != null ? RealName.GetHashCode() : 0);
         result = ( result * 397 ) ^ ( EmailAddress != null ? EmailAddress.GetHashCode() : 0);
         return result;
      }

      /// <summary>
      /// Creates an empty file when none exists, so IniConfigSource has something to load. An
      /// existing file is kept rather than emptied.
      /// </summary>
      public void SaveAs( string filepath )
      {
         if (!File.Exists( filepath ))
         {
            File.WriteAllText( filepath, string.Empty );
         }
         IniConfigSource source = new IniConfigSource( filepath );
         // The copy reads and writes through the INI file wrapped in FlatConfigSource. Setting all
         // five values before Save puts this instance's current values into that file.
         UserEssentialsConfig config = new UserEssentialsConfig( new FlatConfigSource( source ) )
                                          {
                                             EmailAddress = EmailAddress,
                                             IsTestUser = IsTestUser,
                                             RealName = RealName,
                                             UserId = UserId,
                                             UserName = UserName
                                          };
         config.Save();
      }

      public string UserId
      {
         get
         {
            return m_userid.Value;
         }
         set
         {
            m_userid.Value = value;
         }
      }

      public string UserName
      {
         get
         {
            return m_username.Value;
         }
         set
         {
            m_username.Value = value;
         }
      }

      public string RealName
      {
         get
         {
            return m_realName.Value;
         }
         set
         {
            m_realName.Value = value;
         }
      }

      public string EmailAddress
      {
         get
         {
            return m_emailAddress.Value;
         }
         set
         {
            m_emailAddress.Value = value;
         }
      }

      public bool IsTestUser
      {
         get
         {
            return m_isTestUser.Value;
         }
         set
         {
            m_isTestUser.Value = value;
         }
      }
   }
}
