/*
 * Builds Windows Forms data bindings between controls and data-source properties, mostly on a
 * control's Text or a spinner's Value, with the source written when the control validates. The
 * Create*Binding methods return an unattached Binding whose Format handler turns the source value
 * into display text and whose Parse handler turns edited text back into the source type, so the
 * caller must still add it to a control's DataBindings. Each handler converts only when the
 * value's runtime type matches exactly; any other value, including null, passes through unchanged.
 * The Enabled helpers drive a control's Enabled state from a predicate and never write back to the
 * source.
 */
using System.Drawing;
using System.Windows.Forms;
using Nortenia.Commons.Delegates;

namespace Nortenia.WinControls.Bind
{
    public static class BindUtility
    {
        public delegate string TextProperty();

        public static void BindTextToProperty( Control ctrl, object dataSource, PropertyDelegate<string>.PropertyGetter propDelegate )
        {
            BindToText( ctrl, dataSource, GetPropertyName( propDelegate.Method ) );
        }

        /// <summary>
        /// Returns the segment between the first and second underscore: a method named get_Title
        /// yields Title. A name without an underscore leaves only one element, so the index throws.
        /// </summary>
        private static string GetPropertyName( System.Reflection.MethodInfo method )
        {
            return method.Name.Split( '_' )[1];
        }
 
        public static void BindToText( Control ctrl, object dataSource, string propertyName )
        {
            BindToText( ctrl, dataSource, propertyName, DataSourceUpdateMode.OnValidation );
        }

        /// <summary>
        /// Formatting is enabled, so the Binding converts between the source type and the Text
        /// string. With OnValidation the source is written when the control validates.
        /// </summary>
        public static void BindToText( Control ctrl, object dataSource, string propertyName, DataSourceUpdateMode updateMode )
        {
            Binding dataBinding = new Binding( "Text", dataSource, propertyName, true, updateMode );
            ctrl.DataBindings.Add( dataBinding );
        }

        /// <summary>
        /// Create a binding that will bind a spinner's value 
        /// to a source property.
        /// </summary>
        public static Binding CreateSpinnerBinding( object dataSource, string propertyName )
        {
            // Binds the spinner's "Value" property with no Format or Parse handler, so the source
            // property must already hold a value the spinner accepts.
            Binding ctrlBinding = new Binding( "Value", dataSource, propertyName, true, DataSourceUpdateMode.OnValidation );
            return ctrlBinding;
        }

        /// <summary>
        /// Create a composite binding that will bind a textbox showing a integer value 
        /// into an source property.
        /// </summary>
        public static Binding CreateIntToTextBoxBinding( object dataSource, string propertyName )
        {
            Binding ctrlBinding = new Binding( "Text", dataSource, propertyName, true, DataSourceUpdateMode.OnValidation );
            // Parse turns edited text into an int and Format turns the int into text. An entry
            // that is not an integer makes int.Parse throw while parsing.
            ctrlBinding.Parse += BindIntToTextBox_Parse;
            ctrlBinding.Format += BindIntToTextBox_Format;
            return ctrlBinding;
        }

        /// <summary>
        /// Create a composite binding that will bind a textbox showing a size value 
        /// into an source property.
        /// </summary>
        public static Binding CreateSizeToTextBoxBinding( object dataSource, string propertyName )
        {
            Binding ctrlBinding = new Binding( "Text", dataSource, propertyName, true, DataSourceUpdateMode.OnValidation );
            ctrlBinding.Parse += BindSizeToTextBox_Parse;
            ctrlBinding.Format += BindSizeToTextBox_Format;
            return ctrlBinding;
        }

        /// <summary>
        /// Create a composite binding that will bind a textbox showing a square size value 
        /// into an source property.
        /// </summary>
        public static Binding CreateSquareSizeToTextBoxBinding( object dataSource, string propertyName )
        {
            Binding ctrlBinding = new Binding( "Text", dataSource, propertyName, true, DataSourceUpdateMode.OnValidation );
            ctrlBinding.Parse += BindSquareSizeToTextBox_Parse;
            ctrlBinding.Format += BindSquareSizeToTextBox_Format;
            return ctrlBinding;
        }

        /// <summary>
        /// Shows a Size as "width, height", so Size(3, 4) becomes "3, 4".
        /// </summary>
        private static void BindSizeToTextBox_Format( object sender, ConvertEventArgs e )
        {
            if ( e.Value != null && e.Value.GetType().Equals( typeof( Size ) ) )
            {
                Size intVal = (Size)e.Value;
                e.Value = intVal.Width + ", " + intVal.Height;
            }
        }

        private static void BindSizeToTextBox_Parse( object sender, ConvertEventArgs e )
        {
            if ( e.Value != null && e.Value.GetType().Equals( typeof( string ) ) )
            {
                string stringVal = e.Value.ToString();
                // Splitting on both comma and space and dropping empty pieces accepts "3, 4",
                // "3,4" and "3 4" alike, each giving Size(3, 4). Any count other than two leaves
                // the text unchanged.
                string[] components = stringVal.Split( new char[] { ',', ' ' }, System.StringSplitOptions.RemoveEmptyEntries );
                if ( components.Length == 2 )
                {
                    int width = int.Parse( components[0] );
                    int height = int.Parse( components[1] );
                    e.Value = new Size( width, height );
                }
            }
        }

        /// <summary>
        /// Shows only the width, so Size(5, 9) displays as "5" and is rebuilt as a square when
        /// parsed.
        /// </summary>
        private static void BindSquareSizeToTextBox_Format( object sender, ConvertEventArgs e )
        {
            if ( e.Value != null && e.Value.GetType().Equals( typeof( Size ) ) )
            {
                Size intVal = (Size)e.Value;
                e.Value = intVal.Width.ToString();
            }
        }

        private static void BindSquareSizeToTextBox_Parse( object sender, ConvertEventArgs e )
        {
            if ( e.Value != null && e.Value.GetType().Equals( typeof( string ) ) )
            {
                string stringVal = e.Value.ToString();
                int x = int.Parse( stringVal );
                // "5" becomes Size(5, 5); both dimensions always get the same number.
                e.Value = new Size( x, x );
            }
        }

        private static void BindIntToTextBox_Format( object sender, ConvertEventArgs e )
        {
            if ( e.Value != null && e.Value.GetType().Equals( typeof( int ) ) )
            {
                int intVal = (int)e.Value;
                e.Value = intVal.ToString();
            }
        }

        /// <summary>
        /// "42" becomes the boxed int 42.
        /// </summary>
        private static void BindIntToTextBox_Parse( object sender, ConvertEventArgs e )
        {
            if ( e.Value != null && e.Value.GetType().Equals( typeof( string ) ) )
            {
                string stringVal = (string)e.Value;
                int value = int.Parse( stringVal );
                e.Value = value;
            }
        }

        public static void EnabledIfHasTextValue( Control toBeEnabled, Control bound )
        {
            // Enabled follows whether the other control's Text is non-empty, re-evaluated whenever
            // the binding formats that Text value.
            EnabledIfMeetsCondition( toBeEnabled, bound, "Text", ( ctrl ) => !string.IsNullOrEmpty( ctrl.Text ) );
        }

        /// <summary>
        /// Binds Enabled to a property of the bound object. Format reports whether the condition
        /// holds on the bound object itself, not on the incoming value.
        /// </summary>
        public static void EnabledIfMeetsCondition<T>( Control toBeEnabled, T bound, string property, System.Predicate<T> condition )
        {
            // With Never, the Enabled value is never pushed back into the bound property; the
            // binding exists so that its Format event fires when the property changes.
            Binding binding = new Binding( "Enabled", bound, property, true, DataSourceUpdateMode.Never );
            // Replaces the incoming property value with the predicate's result on the bound
            // object, so Enabled receives that bool.
            binding.Format += ( obj, inputEvent ) => inputEvent.Value = condition( bound );
            toBeEnabled.DataBindings.Add( binding );
        }
    }
}
