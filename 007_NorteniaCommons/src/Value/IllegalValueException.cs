/*
 * Application exception carrying the illegal-value error code and a message supplied by the
 * caller.
 */
using System;
using Nortenia.CommonInterfaces;
using Nortenia.Commons.Lang;

namespace Nortenia.Commons.Value
{
  [Serializable]
  public class IllegalValueException : NorteniaApplicationException
  {
    public IllegalValueException(string message)
      : base( CommonsError.Value.ILLEGAL_VALUE, message ) 
    {
    }
  }
}
