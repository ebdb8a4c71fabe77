namespace Nortenia.Commons.Util
{
   /// <summary>
   /// Gives its client the ability to request a NewGuid from the GuidGenerator
   /// </summary>
   public interface IGuidGenerator
   {
      /// <summary>
      /// Returns the new GUID as a string.
      /// </summary>
      string NewGuid();
   }
}
