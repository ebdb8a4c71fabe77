using System;
using System.Drawing;
using System.Globalization;
using Nortenia.CommonInterfaces;
using Nortenia.Commons.UI;
using Nortenia.Commons.Util;

namespace Nortenia.Commons.Value
{
	/// <summary>
	/// A set of converters that are useful if used individually but
	/// provide value when use to compose the set of properties on a
	/// complex component like a set of composable UserControls.
	/// </summary>
	public static class StringRepConverters
	{
		/// <summary>
		/// An IStringRepConverter that performs null conversion on Strings.
		/// </summary>
		public static readonly StringRepConverter<String> StringConverter =
			new StringRepConverter<String>(
				delegate( String s ) { return s; },
				delegate( String s ) { return s; }
				);

		/// <summary>
		/// An IStringRepConverter that performs conversions from base64 strings.
		/// </summary>
		public static readonly StringRepConverter<Base64EncodedBytes> Base64EncodedBytesConverter =
			new StringRepConverter<Base64EncodedBytes>(
				Base64EncodedBytes.FromEncoded,
				delegate(Base64EncodedBytes b64) { return b64.Base64String; }
				);

		/// <summary>
		/// An IStringRepConverter that performs conversions from base64 strings.
		/// </summary>
		public static readonly StringRepConverter<Base64EncodedString> Base64EncodedStringConverter =
			new StringRepConverter<Base64EncodedString>(
				Base64EncodedString.FromEncoded,
				delegate(Base64EncodedString b64) { return b64.Base64String; }
				);

        /// <summary>
        /// An IStringRepConverter that performs conversions from integers.
        /// </summary>
        public static readonly StringRepConverter<Int32> IntConverter =
            new StringRepConverter<Int32>(
                delegate(String s) { return Int32.Parse(s); },
                delegate(Int32 i) { return i.ToString( CultureInfo.InvariantCulture ); }
                );

        /// <summary>
        /// An IStringRepConverter that performs conversions from booleans.
        /// </summary>
        public static readonly StringRepConverter<Boolean> BoolConverter =
            new StringRepConverter<Boolean>(
                delegate(String s) { return Boolean.Parse(s); },
                delegate(Boolean b) { return b.ToString(); }
                );

        /// <summary>
        /// An IStringRepConverter that performs conversions from points.
        /// </summary>
        public static readonly StringRepConverter<Point> PointConverter =
            new StringRepConverter<Point>(
                delegate(string s) { return ParseUtility.ParsePoint(s); },
                delegate(Point pt) { return String.Format("{0},{1}", pt.X, pt.Y); }
                );

		/// <summary>
		/// An IStringRepConverter that performs conversions from colors.
		/// </summary>
		public static readonly StringRepConverter<Color> ColorConverter =
			new StringRepConverter<Color>(
				delegate(String s) { return ColorUtility.ParseColor(s); },
				ColorUtility.ToString
				);

		/// <summary>
		/// Round-trips through ColorScheme.FromString and the scheme's AsString text.
		/// </summary>
		public static readonly StringRepConverter<ColorScheme> ColorSchemeConverter =
			new StringRepConverter<ColorScheme>(
				ColorScheme.FromString,
				delegate(ColorScheme x) { return x.AsString(); }
				);

        /// <summary>
        /// An IStringRepConverter that performs conversions from sizes.
        /// </summary>
        public static readonly StringRepConverter<Size> SizeConverter =
            new StringRepConverter<Size>(
                delegate(string s) { return ParseUtility.ParseSize(s); },
                delegate( Size sz ) { return sz.ToString( ); }
                );
  
        /// <summary>
        /// An IStringRepConverter that performs conversions from string identities.
        /// </summary>
        public static readonly StringRepConverter<Identity<string>> StringIdentityConverter =
            new StringRepConverter<Identity<string>>(
                delegate(string str)
                {
                    // Expects "id|name", e.g. "7|Main" gives Id "7" and Name "Main". Text without
                    // a '|' throws IndexOutOfRangeException, and anything after a second '|' is
                    // dropped, so neither part may contain '|'.
                    string[] arr = str.Split(new Char[] {'|'});
                    return new Identity<string>(arr[0], arr[1]);
                },
                delegate(Identity<string> obj)
                {
                    // Writes the same "id|name" layout that the parser above reads.
                    return string.Format("{0}|{1}", obj.Id, obj.Name);
                }
                );

        public static readonly StringRepConverter<NamedValue<Size>> NamedSizeConverter =
            new StringRepConverter<NamedValue<Size>>(
                delegate(string s)
                {
                    // Expects "name|width,height", e.g. "Small|640,480" gives a 640 by 480 size
                    // named Small. Text without a '|' throws IndexOutOfRangeException. Size.Empty
                    // is passed as the fallback for the size part.
                    string[] arr = s.Split(new Char[] {'|'});
                    return new NamedValue<Size>(arr[0], ParseUtility.ParseSize(arr[1], Size.Empty));
                },
                delegate(NamedValue<Size> x)
                {
                    // Writes the size as "width,height" rather than through Size.ToString,
                    // matching the layout parsed above.
                    return string.Format("{0}|{1},{2}", x.Name, x.Value.Width, x.Value.Height );
                }
                );
	}
}
