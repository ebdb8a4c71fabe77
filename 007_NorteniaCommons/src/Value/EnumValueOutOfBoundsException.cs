/*
 * Application exception carrying the enum-out-of-bounds error code. Its message names only the
 * enum type.
 */
using System;
using Nortenia.CommonInterfaces;

namespace Nortenia.Commons.Value
{
  [Serializable]
  public class EnumValueOutOfBoundsException : NorteniaApplicationException
  {
    public EnumValueOutOfBoundsException(Type enumType, object value) : base(CommonsError.Value.ENUM_OUT_OF_BOUNDS, "Enum of type " + enumType + " out of bounds") 
    {
    }
  }
}
