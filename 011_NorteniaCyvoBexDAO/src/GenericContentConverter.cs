/*
 * Adapts a pair of caller-supplied delegates to the content resolver's IContentConverter
 * interface. Each interface method forwards its argument to the matching delegate stored at
 * construction and returns that delegate's result unchanged.
 */
using System.IO;
using Nortenia.CommonInterfaces;
using IContentConverter=Nortenia.CyvoBex.DAO.CyvoBexContentResolver.IContentConverter;

namespace Nortenia.CyvoBex.DAO
{
   public class GenericContentConverter : IContentConverter
   {
      /// <summary>
      /// These delegate signatures mirror the two interface methods one for one.
      /// </summary>
      public delegate object ReadContentFunc( Stream input );
      public delegate object CreatePlaceholderFunc( ContentSpec input );

      private readonly ReadContentFunc m_readContent;
      private readonly CreatePlaceholderFunc m_createPlaceholder;

      public GenericContentConverter( ReadContentFunc readContent, CreatePlaceholderFunc createPlaceholder )
      {
         m_readContent = readContent;
         m_createPlaceholder = createPlaceholder;
      }

      public object ReadContent( Stream input )
      {
         return m_readContent( input );
      }

      public object CreatePlaceholder( ContentSpec spec )
      {
         return m_createPlaceholder( spec );
      }
   }
}
