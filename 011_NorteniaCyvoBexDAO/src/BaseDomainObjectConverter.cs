/*
 * Base class for converters between domain objects and their versioned XML data types. It holds
 * the content resolver and a serializer with a fixed namespace. It supplies logging, null and
 * integer checks that throw IllegalFormatException, and paired ToData and FromData overloads, many
 * of which delegate to GraphicObjectConverter or ContentSpecConverter. It also builds placeholder
 * images for content that is not yet available. Subclasses pick an overload by its argument type,
 * and several helpers turn null or blank input into null rather than throwing.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Nortenia.CommonInterfaces;
using Nortenia.Commons.Graphic;
using Nortenia.Commons.Lang;
using Nortenia.Commons.UI;
using Nortenia.CyvoBex.Data.Common.V1;
using Nortenia.CyvoBex.Domain;
using static Nortenia.CyvoBex.Domain.Participant;
using Nortenia.CyvoBex.Resources;
using Nortenia.Commons.XML;
using Color=System.Drawing.Color;
using Point=System.Drawing.Point;
using Rectangle=System.Drawing.Rectangle;

namespace Nortenia.CyvoBex.DAO
{
    public abstract class BaseDomainObjectConverter
    {
        /// <summary>
        /// Used by ParseContentRefData to turn a content spec plus a placeholder into resolved
        /// content.
        /// </summary>
        protected IContentResolver ContentResolver { get; private set; }

        protected BaseDomainObjectConverter( IContentResolver contentResolver )
        {
            ContentResolver = contentResolver;
        }

        protected XmlSerializationUtility XmlSerializationUtility
        {
            get { return m_xmlSerialization; }
        }

        /// <summary>
        /// Unlike BaseCyvoBexDAO, where each subclass passes in the namespace, this namespace is
        /// fixed for every converter.
        /// </summary>
        private readonly XmlSerializationUtility m_xmlSerialization = new XmlSerializationUtility( "http://xml.cyvobex.com/Common/v1", XmlStyle.HumanReadableDocument );

        protected void LogError( string msg )
        {
            // The logger is looked up by the runtime type's full name, so messages appear under
            // the concrete converter, not this base class.
            log4net.LogManager.GetLogger( GetType().FullName ).Error( msg );
        }

        protected void LogError( string msg, Exception e )
        {
            log4net.LogManager.GetLogger( GetType().FullName ).Error( msg, e );
        }

        protected void LogWarning( string msg )
        {
            log4net.LogManager.GetLogger( GetType().FullName ).Warn( msg );
        }

        protected T requireNonNull<T>( string name, T value ) where T : class
        {
            return requireNonNull( name, value, "Must be non-null" );
        }

        /// <summary>
        /// Returns the value it checks, so a caller can check and assign in one expression; the
        /// name and reason go into the exception.
        /// </summary>
        protected T requireNonNull<T>( string name, T value, string reason ) where T : class
        {
            if( null == value )
            {
                throw new IllegalFormatException( reason, name );
            }
            return value;
        }

        /// <summary>
        /// Any parse failure falls back to defaultValue when one is given. For example, "12" gives
        /// 12; "x" with default 0 gives 0; "x" with a null default throws IllegalFormatException,
        /// carrying the attribute name, the value and the cause.
        /// </summary>
        protected int parseIntAttribute( string attName, string attValue, int? defaultValue )
        {
            try
            {
                return Int32.Parse( attValue );
            }
            catch( Exception e )
            {
                if( defaultValue != null )
                {
                    return (int) defaultValue;
                }
                throw new IllegalFormatException( "Expected integer value.", attName, attValue, e );
            }
        }

        protected int parseIntAttribute( string attName, string attValue )
        {
            return parseIntAttribute( attName, attValue, null );
        }

        protected Bitmap ParseImageData( ImageData data )
        {
            // Null data and an empty base64 string both mean no image, so the result is null
            // rather than an exception.
            if( null == data || String.IsNullOrEmpty( data.ImageBase64 ) )
                return null;
            else
                return EmbeddedImage.FromBase64( data.ImageBase64 ).Image;
        }

        protected static Bitmap CreatePlainGreyPlaceholder( string text )
        {
            // Builds a 300x300 light grey image with the text in black at offset (4,4). The
            // graphics and font are disposed here; the bitmap goes to the caller.
            Bitmap destImage = new Bitmap( 300, 300 );
            using( var graphics = Graphics.FromImage( destImage ) )
            {
                using( var font = new Font( FontFamily.GenericSansSerif, 9 ) )
                {
                    graphics.Clear( Color.LightGray );
                    graphics.DrawString( text, font, Brushes.Black, 4, 4 );
                }
            }
            return destImage;
        }

        protected static bool IsOwnedByAnotherParticipant( ContentSpec spec )
        {
            // True only when an owner is set and differs from the local participant's id; content
            // with no owner counts as not owned by another participant.
            return null != spec.Owner && !Equals( spec.Owner, LocalParticipant.ParticipantId );
        }


        protected Content<T> ParseContentRefData<T>( ContentRefData data, T placeholder ) where T : class
        {
            // An empty Uri means no reference, so resolution is skipped and null is returned.
            // Otherwise the spec and the placeholder go to the resolver.
            if( String.IsNullOrEmpty( data.Uri ) )
                return null;
            else
            {
                ContentSpec spec = FromData( data );
                return ContentResolver.Resolve( spec, placeholder );
            }
        }

        protected static ContentSpec FromData( ContentRefData data )
        {
            return ContentSpecConverter.FromData( data );
        }

        protected static ContentRefData ToData( ContentSpec obj )
        {
            return ContentSpecConverter.ToData( obj );
        }

        protected static ImageData ToData( EmbeddedImage image )
        {
            // A wrapper without a bitmap is treated the same as no image.
            if( null == image || image.Image == null )
            {
                return null;
            }
            else
            {
                // Pixel size and byte count are stored alongside the base64 text.
                var data = new ImageData
                {
                    ImageBase64 = image.ToBase64(),
                    Size = new SizeData {Width = image.Width, Height = image.Height},
                    NumBytes = image.NumBytes
                };
                return data;
            }
        }

        protected static RectangleData ToData( Rectangle rectangle )
        {
            return GraphicObjectConverter.ToData( rectangle );
        }

        protected static Rectangle FromData( RectangleData dat )
        {
            return GraphicObjectConverter.FromData( dat );
        }

        protected static ColorSchemeData ToData( ColorScheme colorScheme )
        {
            return GraphicObjectConverter.ToData( colorScheme );
        }

        protected static ColorScheme FromData( ColorSchemeData data )
        {
            return GraphicObjectConverter.FromData( data );
        }

        protected static PointData ToData( Point point )
        {
            return GraphicObjectConverter.ToData( point );
        }

        protected static PointData ToData( Commons.Graphic.Point3D point )
        {
            return GraphicObjectConverter.ToData( point );
        }


        protected static Commons.Graphic.Point3D FromData( PointData data )
        {
            return GraphicObjectConverter.FromData( data );
        }


        protected static Bitmap CreateBackgroundPlaceholder()
        {
            // A bundled resource image stands in for a background that is not yet loaded.
            return ProductResources.img_WaitChip_48;
        }


        protected static IdentityData ToData( Identity<string> identity )
        {
            // A blank or whitespace id means no identity, so an identity with a name but no id is
            // written as null. FromData below applies the same rule in reverse.
            if( null == identity || String.IsNullOrWhiteSpace( identity.Id ) )
                return null;
            else
                return new IdentityData {Id = identity.Id, Name = identity.Name};
        }

        protected static Identity<string> FromData( IdentityData data )
        {
            if( null == data || String.IsNullOrWhiteSpace( data.Id ) )
                return null;
            else
                return new Identity<string>( data.Id, data.Name );
        }

        public static Commons.UI.FontAttributes FromData( FontAttributeData dat )
        {
            // FontStyle.Regular is passed as the fallback style when the stored style is parsed.
            FontStyle style = EnumUtility.Parse( dat.Style, FontStyle.Regular );

            return new Commons.UI.FontAttributes( dat.FamilyName, dat.EmSize )
            {
                Color = ColorUtility.ParseColor( dat.Color ),
                OutlineColor = ColorUtility.ParseColor( dat.OutlineColor ),
                OutlineThickness = dat.OutlineThickness,
                FontStyle = style
            };
        }

        public static FontAttributeData ToData( FontAttributes obj )
        {
            if( null == obj )
                return null;
            else
                return new FontAttributeData
                {
                    FamilyName = obj.FamilyName,
                    EmSize = obj.EmSize,
                    Color = ColorUtility.ToString( obj.Color ),
                    Style = obj.FontStyle.ToString(),
                    OutlineColor = ColorUtility.ToString( obj.OutlineColor ),
                    OutlineThickness = obj.OutlineThickness
                };
        }


        public static ObjectChangeSet FromData( ObjectChangeData data )
        {
            string objId = data.objectId;
            // The array is sized from the collection count, so an empty collection gives an empty
            // change set.
            var propertyChanges = new KeyValuePair<string,string>[data.PropertyChanges.PropertyCollection.Count];
            for( int i = 0; i < propertyChanges.Length; i++ )
            {
                // Each change becomes a pair of property name and new value, in the same order;
                // for example, two changes give pairs at index 0 and 1.
                PropertyChangeData propertyData = data.PropertyChanges.PropertyCollection[i];
                propertyChanges[i] = new KeyValuePair<string, string>( propertyData.propertyName, propertyData.newValue );
            }

            return new ObjectChangeSet( objId, propertyChanges );
        }

        public static string ColorToData( Color color )
        {
            return GraphicObjectConverter.ColorToData( color );
        }

        public static Color ColorFromData( string data )
        {
            return GraphicObjectConverter.ColorFromData( data );
        }
    }
}
