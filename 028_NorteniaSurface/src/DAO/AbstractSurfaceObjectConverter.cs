/*
 * Converts surface objects to and from SurfaceObjectData records. ToData builds a new record from
 * the settings shared by every object: geometry, colours as strings, flags, protections,
 * visibility, fonts, drop shadow, first note and image reference. It then hands the record to the
 * subclass through AddExtraPropertiesToData. FromData asks the subclass to instantiate the object
 * and applies the same settings between BeginUpdate and EndUpdate. It finishes with
 * LoadExtraPropertiesFromData, so subclass loading runs after the common settings are in place.
 * The extra-property helpers read and write a key/value string list on the record, finding keys by
 * a linear scan.
 */
using System;
using System.Drawing;
using Nortenia.CommonInterfaces;
using Nortenia.Commons.Graphic;
using Nortenia.Commons.UI;
using Nortenia.Commons.Lang;
using Nortenia.CyvoBex.DAO;
using Nortenia.CyvoBex.Data.Common.V1;
using Nortenia.CyvoBex.Data.Surface.V1;
using Nortenia.CyvoBex.Interfaces.Surfaces;
using Visibility = Nortenia.CyvoBex.Interfaces.VisibilityEnum;
using VisibilityData = Nortenia.CyvoBex.Data.Common.V1.VisibilityEnum;

namespace Nortenia.Surface.DAO
{
  /// <summary>
  /// Base of the converters between one type of surface object and SurfaceObjectData. It copies
  /// the settings every object has; a subclass builds the object and keeps its own state in the
  /// data's extra properties (key/value strings).
  /// </summary>
  public abstract class AbstractSurfaceObjectConverter
  {
    protected AbstractSurfaceObjectConverter( IContentResolver contentResolver )
    {
      ContentResolver = contentResolver;
    }

    /// <summary>
    /// FromData uses this to turn a stored image reference back into an Image; being protected,
    /// subclasses can reach it as well.
    /// </summary>
    protected IContentResolver ContentResolver { get; private set; }

    /// <summary>
    /// FromData calls this first and then sets every common setting itself, so an implementation
    /// needs to supply only what the object's constructor requires.
    /// </summary>
    protected abstract ISurfaceObject Instantiate( SurfaceObjectData data );

    /// <summary>
    /// ToData calls this last, once every common setting is already in the record; PutExtraProperty
    /// is the helper for writing the subclass's own keys.
    /// </summary>
    protected abstract void AddExtraPropertiesToData( ISurfaceObject obj, SurfaceObjectData data );

    /// <summary>
    /// FromData calls this last, inside the update bracket and after all common settings have been
    /// applied to obj.
    /// </summary>
    protected abstract void LoadExtraPropertiesFromData( ISurfaceObject obj, SurfaceObjectData data );

    public SurfaceObjectData ToData( ISurfaceObject obj )
    {
      // TypeId is stored as its text form, while TypeName is the runtime class name of the object.
      var data = new SurfaceObjectData
                   {
                     Id = obj.Id,
                     TypeId = obj.TypeId.ToString(),
                     TypeName = obj.GetType().Name,
                     Represents = obj.RepresentedObjectId,
                     Rotation = obj.Rotation,
                     RotationIncrement = obj.RotationIncrement,
                     SideShownIndex = obj.SideShownIndex,
                     SidesCount = obj.SidesCount,
                     FillOpacityPercent = obj.FillOpacityPercent,
                     TitleBorderColor = ColorUtility.ToString( obj.TitleBorderColor ),
                     TitleBorderThickness = obj.TitleBorderThickness,
                     BorderColor = ColorUtility.ToString( obj.BorderColor ),
                     BorderThickness = obj.BorderThickness,
                     FillColor = ColorUtility.ToString( obj.FillColor ),
                     IsVisible = obj.IsVisible,
                     IsEditable = obj.IsEditable,
                     IsPinned = obj.IsPinned,
                     IsLocked = obj.IsLocked,
                     Location = GraphicObjectConverter.ToData( obj.Location ),
                     Size = GraphicObjectConverter.ToData( obj.Size ),
                     Text = obj.Text,
                     Title = obj.Title,
                     TooltipText = obj.TooltipText
                   };
      // The grid settings are written only when the object has a value of its own; FromData reads
      // them back only when the matching Specified flag is set.
      if( obj.SnapThisObjectToGrid.HasValue ) data.SnapToGrid = obj.SnapThisObjectToGrid.Value;
      if( obj.SizeThisObjectToGrid.HasValue ) data.SizeToGrid = obj.SizeThisObjectToGrid.Value;
      data.Protections = new SurfaceObjectProtectionsData
                           {
                             CanMove = obj.CanMove,
                             CanChangeState = obj.CanChangeState,
                             CanResize = obj.CanResize,
                             CanStack = obj.CanStack,
                             CanRotate = obj.CanRotate,
                             MaintainAspectRatio = obj.MaintainAspectRatio
                           };
      // Both enums are converted through int, so they must keep the same numeric values for each
      // member or visibility maps to the wrong member.
      data.Visibility.Visibility = (VisibilityData) (int) obj.Visibility;
      if( null != obj.TextFont ) data.TextFont = BaseDomainObjectConverter.ToData( obj.TextFont );
      if( null != obj.TitleFont ) data.TitleFont = BaseDomainObjectConverter.ToData( obj.TitleFont );
      // Show is carried inside the shadow record, so it is written only when a style exists.
      if( null != obj.DropShadowStyle )
      {
        // The int cast drops any fractional part of Blur; for example, 2.7 is stored as 2.
        data.DropShadow = new DropShadowData
                            {
                              Show = obj.ShowDropShadow,
                              Color = ColorUtility.ToString( obj.DropShadowStyle.Color ),
                              OffsetHorizonal = obj.DropShadowStyle.OffsetHorizontal,
                              OffsetVertical = obj.DropShadowStyle.OffsetVertical,
                              Blur = (int) obj.DropShadowStyle.Blur
                            };
      }
      // Only one note is stored, as base64 text; FromData restores the first entry of the list.
      if( obj.HasNote ) data.Notes.Add( obj.NoteTextAsBase64 );
      // An image is saved only as a reference: the record gets ImageRef only when the image has a
      // spec with a non-empty URI.
      var imageSpec = null == obj.Image ? null : obj.Image.Spec;
      if( null != imageSpec && !string.IsNullOrEmpty( imageSpec.Uri ) )
      {
        data.ImageRef = ContentSpecConverter.ToData( imageSpec );
      }
      AddExtraPropertiesToData( obj, data );
      return data;
    }

    public ISurfaceObject FromData( SurfaceObjectData data )
    {
      var obj = Instantiate( data );
      // Instantiate runs before the try, so if it throws there is nothing to end; any later
      // failure still reaches EndUpdate through the finally block.
      obj.BeginUpdate();
      try
      {
        obj.InitLocation( GraphicObjectConverter.FromData( data.__Location ) );
        // Without a stored size, the object keeps whatever size Instantiate gave it.
        if( null != data.__Size ) obj.ChangeSizeNoBroadcast( GraphicObjectConverter.FromData( data.__Size ) );
        obj.Rotation = data.Rotation;
        obj.RotationIncrement = data.RotationIncrement;
        obj.SidesCount = data.SidesCount;
        obj.SideShownIndex = data.SideShownIndex;
        if( data.__SnapToGridSpecified ) obj.SnapThisObjectToGrid = data.SnapToGrid;
        if( data.__SizeToGridSpecified ) obj.SizeThisObjectToGrid = data.SizeToGrid;
        obj.FillOpacityPercent = data.FillOpacityPercent;
        obj.TitleBorderColor = ColorUtility.ParseColor( data.TitleBorderColor );
        obj.TitleBorderThickness = data.TitleBorderThickness;
        obj.BorderColor = ColorUtility.ParseColor( data.BorderColor );
        obj.BorderThickness = data.BorderThickness;
        obj.FillColor = ColorUtility.ParseColor( data.FillColor );
        obj.IsEditable = data.IsEditable;
        obj.IsPinned = data.IsPinned;
        obj.IsLocked = data.IsLocked;
        // The Visibility record takes precedence; without it, IsVisible decides, with true giving
        // Visible and false giving Hidden.
        obj.Visibility = null != data.__Visibility ? (Visibility) (int) data.Visibility.Visibility : ( data.IsVisible ? Visibility.Visible : Visibility.Hidden );
        obj.Text = data.Text;
        obj.Title = data.Title;
        // A null tooltip in the record keeps the tooltip the object got when it was constructed.
        if( null != data.TooltipText ) obj.TooltipText = data.TooltipText;
        var protections = data.Protections;
        obj.CanMove = protections.CanMove;
        obj.CanChangeState = protections.CanChangeState;
        obj.CanResize = protections.CanResize;
        obj.CanStack = protections.CanStack;
        obj.CanRotate = protections.CanRotate;
        obj.MaintainAspectRatio = protections.MaintainAspectRatio;
        if( null != data.__TextFont ) obj.TextFont = BaseDomainObjectConverter.FromData( data.__TextFont );
        if( null != data.__TitleFont ) obj.TitleFont = BaseDomainObjectConverter.FromData( data.__TitleFont );
        if( null != data.__DropShadow )
        {
          var shadow = data.__DropShadow;
          obj.ShowDropShadow = shadow.Show;
          obj.DropShadowStyle = new DropShadowStyle( shadow.OffsetHorizonal, shadow.OffsetVertical, ColorUtility.ParseColor( shadow.Color ), shadow.Blur );
        }
        // Only the first note is restored, even when the list holds several.
        if( null != data.__Notes && data.Notes.Count > 0 ) obj.NoteTextAsBase64 = (string) data.Notes.NoteDataCollection[0];
        if( null != data.__ImageRef && !string.IsNullOrEmpty( data.ImageRef.Uri ) )
        {
          // The stored spec is resolved through ContentResolver rather than loaded directly.
          obj.Image = ContentResolver.Resolve<Image>( ContentSpecConverter.FromData( data.ImageRef ) );
        }
        LoadExtraPropertiesFromData( obj, data );
      }
      finally
      {
        obj.EndUpdate();
      }
      return obj;
    }

    #region Extra properties

    /// <summary>
    /// The value stored under the key, or null when there is none.
    /// </summary>
    protected string FindExtraProperty( string key, SurfaceObjectData data )
    {
      // A record without an extra-property list counts as having no keys at all; otherwise the
      // first pair whose key matches wins.
      if( null == data.__ExtraProperties ) return null;
      foreach( KeyValuePairData pair in data.ExtraProperties.PropertyCollection )
      {
        if( pair.Key == key ) return pair.Value;
      }
      return null;
    }

    protected string GetExtraStringProperty( string key, SurfaceObjectData data, string defaultValue )
    {
      // A stored empty string is returned as is; the default applies only when the key is absent
      // or its value is null.
      return FindExtraProperty( key, data ) ?? defaultValue;
    }

    /// <summary>
    /// Throws when the object's data lacks the key.
    /// </summary>
    protected string RequireExtraStringProperty( string key, SurfaceObjectData data )
    {
      var value = FindExtraProperty( key, data );
      if( null == value )
      {
        // The message names the object's id and type id along with the key, so a bad record can be
        // traced.
        throw new IllegalFormatException( string.Format( "Surface object {0} ({1}) has no extra property '{2}'.", data.Id, data.TypeId, key ), key );
      }
      return value;
    }

    protected T RequireExtraProperty<T>( string key, SurfaceObjectData data, Func<string, T> parse )
    {
      // Any exception thrown by parse reaches the caller unchanged.
      return parse( RequireExtraStringProperty( key, data ) );
    }

    protected T GetExtraProperty<T>( string key, SurfaceObjectData data, Func<string, T> parse, T defaultValue )
    {
      var value = FindExtraProperty( key, data );
      // When the key is absent, parse is never called; a present value that parse rejects throws
      // rather than yielding the default.
      return null == value ? defaultValue : parse( value );
    }

    /// <summary>
    /// Stores the value's text form (ToString) under the key, replacing an earlier value.
    /// </summary>
    protected void PutExtraProperty( string key, object value, SurfaceObjectData data )
    {
      // A null value is stored with a null Value, which FindExtraProperty then reports as absent:
      // GetExtraProperty returns its default and RequireExtraProperty throws.
      var text = null == value ? null : value.ToString();
      // Replacing the value in place keeps each key unique and leaves it at its position; only a
      // new key is appended at the end.
      foreach( KeyValuePairData pair in data.ExtraProperties.PropertyCollection )
      {
        if( pair.Key == key )
        {
          pair.Value = text;
          return;
        }
      }
      data.ExtraProperties.Add( new KeyValuePairData { Key = key, Value = text } );
    }

    /// <summary>
    /// For text that may hold markup or line breaks, such as XML: stored base64-encoded.
    /// </summary>
    protected void PutExtraBase64TextProperty( string key, string text, SurfaceObjectData data )
    {
      PutExtraProperty( key, StringUtility.ToBase64( text ), data );
    }

    protected string RequireExtraBase64TextProperty( string key, SurfaceObjectData data )
    {
      // A missing key throws before any decoding is attempted.
      return StringUtility.FromBase64( RequireExtraStringProperty( key, data ) );
    }

    #endregion
  }
}
