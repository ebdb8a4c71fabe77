using System;
using Nortenia.Commons.Lang;
using Nortenia.CommonInterfaces;
using System.Drawing;
using Nortenia.Commons.Value;
using Bitmap = System.Drawing.Bitmap;
using Image = System.Drawing.Image;
using Size = System.Drawing.Size;
using Nortenia.Commons.Util;

namespace Nortenia.Commons.Graphic
{
	/// <summary>
	/// Only m_imageBytes is serialized. After deserialization m_image is null, and the Image getter
	/// rebuilds it from the bytes on first access.
	/// </summary>
	[Serializable]
	public class EmbeddedImage : ICopyable<EmbeddedImage>
	{
		// I know this is a bit wasteful (2x storage), but it just makes my life so much easier - Dec 2013
		private byte[] m_imageBytes = null; // This is the serialized form of m_image
		[NonSerialized]
		private Bitmap m_image = null;

		public EmbeddedImage()
		{
		}

		/// <summary>
		/// Only Bitmap instances are accepted. Any other Image subclass throws
		/// IllegalValueException.
		/// </summary>
		public EmbeddedImage( Image img )
		{
			var bmp = img as Bitmap;
			if( bmp == null )
			{
				throw new IllegalValueException( "Image must be of type Bitmap." );
			}
			Image = bmp;
		}

		/// <summary>
		/// Goes through other.Image, so a deserialized source has its bitmap rebuilt first, and the
		/// bytes are then encoded again from it.
		/// </summary>
		public EmbeddedImage( EmbeddedImage other )
		{
			Image = other.Image;
		}

		public override bool Equals( object obj )
		{
			// Reference equality is the shortcut. Otherwise the decoded bitmaps are compared, not
			// the stored bytes.
			if( this == obj ) return true;
			var rhs = obj as EmbeddedImage;
			if( rhs == null ) return false;
			return BitmapUtility.AreEqual( this.Image, rhs.Image );
		}

		public override int GetHashCode()
		{
			// As per http://stackoverflow.com/questions/3305860/use-of-iphashcodeprovider-in-gethashcode
			return Size.GetHashCode();
		}

		/// <summary>
		/// Decided from the bytes alone, so both a null array and an empty array count as no image.
		/// </summary>
		public bool HasImage { get { return ! ArrayUtility.IsNullOrEmpty( m_imageBytes ); } }

		public byte[] ImageBytes
		{
			get { return m_imageBytes; }
			set
			{
				if( null == value )
				{
					m_imageBytes = null;
					m_image = null;
				}
				else
				{
					// This is why the user has to call base64 etc to convert the image
					m_imageBytes = value;
					// The bytes are decoded at once, keeping m_image and m_imageBytes in step.
					m_image = BitmapUtility.FromByteArray( m_imageBytes );
				}
			}
		}

		public Bitmap Image
		{
			get
			{
				// It is quite possible we were just deserialized, in which case we need to make
				// on-demand our Image version
				if( null == m_image )
				{
					if( null != m_imageBytes )
					{
						m_image = BitmapUtility.FromByteArray( m_imageBytes );
					}
				}

				return m_image;
			}
			set
			{
				if( null != value )
				{
					// The stored bitmap is a clone, so the caller can dispose of or change its own
					// bitmap afterwards.
					m_image = (Bitmap)value.Clone();
					m_imageBytes = BitmapUtility.ToByteArray( value );
				}
				else
				{
					m_image = null;
					m_imageBytes = null;
				}
			}
		}

		public int NumBytes
		{
			get { return null == m_imageBytes ? 0 : m_imageBytes.Length; }
		}

		public int Width
		{
			get { var image = Image; return null == image ? 0 : image.Width; }

		}

		public int Height
		{
			get { var image = Image; return null == image ? 0 : image.Height; }

		}

		public Size Size
		{
			get { return new Size( Width, Height ); }
		}

		public static EmbeddedImage FromBase64( string base64String )
		{
			var img = BitmapUtility.FromBase64( base64String );
			return new EmbeddedImage( img );
		}

		public string ToBase64()
		{
			return BitmapUtility.ToBase64( Image );
		}

		/// <summary>
		/// Both the bitmap and the bytes get their own instances. If only the bytes are present,
		/// the copy rebuilds its bitmap on demand.
		/// </summary>
		public EmbeddedImage Copy()
		{
			var ret = new EmbeddedImage();
			if( null != m_image )
			{
				ret.m_image = new Bitmap( m_image );
			}
			if( null != m_imageBytes )
			{
				ret.m_imageBytes = new byte[m_imageBytes.Length];
				Array.Copy( m_imageBytes, ret.m_imageBytes, m_imageBytes.Length );
			}
			return ret;
		}
	}
}
