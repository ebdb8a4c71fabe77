using System.Collections.Generic;
using Nortenia.Commons.Lang;

namespace Nortenia.Commons.Util
{
  /// <summary>
  /// Generic factory that extracts a key from the input passed to the factory in order
  /// to determine which factory method to use for creation and production of desired output.
  /// </summary>
  public class GenericFactory<KeyT, InputT, ProductT>
  {
    /// <summary>
    /// Keyed by what the extractor returns, so that key type needs usable equality and hashing.
    /// </summary>
    private readonly Dictionary<KeyT, FactoryMethod> m_factoryMethods =
      new Dictionary<KeyT, FactoryMethod>();

    private readonly KeyExtractor m_keyExtractor;

    /// <summary>
    /// Construct a factory with a key extractor.
    /// The extractor is used to extract a key from input for factory method
    /// lookup in factory methods.
    /// </summary>
    public GenericFactory( KeyExtractor keyExtractor )
    {
      m_keyExtractor = keyExtractor;
    }

    public void RegisterFactoryMethod( KeyT key, FactoryMethod factoryMethod )
    {
      // Registering the same key again replaces the earlier method.
      m_factoryMethods[ key ] = factoryMethod;
    }

    public ProductT Create( InputT input )
    {
      FactoryMethod factoryMethod = RequireFactoryMethod( input );
      return factoryMethod( input );
    }

    private FactoryMethod RequireFactoryMethod( InputT input )
    {
      KeyT key = m_keyExtractor( input );
      if ( m_factoryMethods.ContainsKey( key ) )
      {
        return m_factoryMethods[ key ];
      }
      // An input whose key has no method registered throws instead of returning a default product.
      throw new InvalidStateException( "No factory method registered for key: " +
                                               key );
    }

    public delegate ProductT FactoryMethod( InputT input );

    public delegate KeyT KeyExtractor( InputT input );
  }
}
