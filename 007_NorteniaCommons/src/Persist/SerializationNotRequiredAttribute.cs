using System;
using Nortenia.Commons.Lang;
using Nortenia.Commons.Util;

namespace Nortenia.Commons.Persist
{
    /// <summary>
    /// Attribute used to mark serializable types in such a way as to indicate
    /// that there is no need to serialize data of this type.
    /// </summary>
    [AttributeUsage( AttributeTargets.Class )]
    public class SerializationNotRequiredAttribute : Attribute
    {
        /// <summary>
        /// Only attributes declared on the type itself count, so a subclass must carry the
        /// attribute itself.
        /// </summary>
        public static bool IsOn(Type type)
        {
            return !ArrayUtility.IsNullOrEmpty( type.GetCustomAttributes( typeof( SerializationNotRequiredAttribute ), false ) );
        }
    }
}
