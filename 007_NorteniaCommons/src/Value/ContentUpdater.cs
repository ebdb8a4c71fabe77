/*
 * Merges a new Content<T> into a field passed by reference and reports which of four outcomes
 * occurred. A null target takes the source object itself and gets the given handler attached to
 * its ValueChanged event. A null source clears the target. When both are non-null they are
 * compared under a lock on the target, and an unequal target is updated in place from the source.
 * Every outcome except NotUpdatedEqual then raises the supplied change event with the given
 * sender.
 */
using Nortenia.CommonInterfaces;
using Nortenia.Commons.Util;

namespace Nortenia.Commons.Value
{
  public static class ContentUpdater
  {
    private static readonly LogHelper s_logger = new LogHelper( "Nortenia.Commons.Value.ContentUpdater" );

    public enum UpdateType
    {
      NotUpdatedEqual,
      Updated,
      ReplacedWithNull,
      ReplacedNullWithNonNull
    }

    public static UpdateType UpdateContent<T>( string propertyDesc, ref Content<T> target, Content<T> source, System.EventHandler valueChangedHandlerToAttach, System.EventHandler eventToFireOnChange, object sender ) where T : class
    {
      s_logger.LogDebugFormat( "UpdateContent<{0}> {1}: target={2}, source={3}", typeof ( T ), propertyDesc, target, source );
      UpdateType updateType;
      if ( target == null )
      {
        if ( source == null ) 
        {
          s_logger.LogDebugFormat( "Not updating Content<{0}> {1}: Both source and target values are null.", typeof ( T ), propertyDesc );
          return UpdateType.NotUpdatedEqual; 
        }
        s_logger.LogDebugFormat( "UpdateContent<{0}> {1}: Target is null, so taking the value of the source, which is {2}.", typeof ( T ), propertyDesc, source );
        // The source instance itself becomes the target, so later changes through either reference
        // affect the same object.
        target = source;
        updateType = UpdateType.ReplacedNullWithNonNull;
        if ( null != valueChangedHandlerToAttach )
        {
          target.ValueChanged += valueChangedHandlerToAttach;
        }
      }
      else
      {
        if ( source == null )
        {
          s_logger.LogDebugFormat( "UpdateContent<{0}> {1}: Source is null, so setting target to null.  Was {2}.", typeof ( T ), propertyDesc, target );
          target = null;
          updateType = UpdateType.ReplacedWithNull;
        }
        else
        {
          // Locking the target keeps the equality check and UpdateFrom together with respect to
          // other code that locks the same instance.
          lock ( target )
          {
            if ( target.Equals( source ) )
            {
              s_logger.LogDebugFormat( "Not updating Content<{0}> {1}: {2} because the current value is equal to the target value.", typeof ( T ), propertyDesc, target );
              return UpdateType.NotUpdatedEqual;
            }
            s_logger.LogDebugFormat( "Updating existing Content{0} {1} in-place.", typeof( T ), propertyDesc );
            // Updating in place keeps the target object, so handlers already attached to it stay
            // subscribed.
            target.UpdateFrom( source );
            updateType = UpdateType.Updated;
          }
        }
      }

      if ( null != eventToFireOnChange )
      {
        // Runs after the lock is released, with empty event args.
        eventToFireOnChange( sender, System.EventArgs.Empty );
        s_logger.LogDebugFormat( "Fired ContentChangedEvent for Content<{0}> {1}: {2}.", typeof ( T ), propertyDesc, target );
      }

      return updateType;
    }
  }
}
