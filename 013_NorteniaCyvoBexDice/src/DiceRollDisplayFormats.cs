/*
 * Composite format strings for showing a roll's modifier and its total.
 */
using System.Windows;

namespace Nortenia.CyvoBex.Dice
{
    public static class DiceRollDisplayFormats
    {
        public const string MODIFIER_VALUE_FORMAT = "{0:+#;-#;0}";
        /// <summary>
        /// The zero section is a space, so a zero modifier prints blank where the format on the
        /// line above prints 0.
        /// </summary>
        public const string MODIFIER_IF_PRESENT = "{0:+#;-#; }";
        public const string PLUS_MODIFIER_EQUALS = " {0:+#;-#; } = ";
        public const string PLUS_MODIFIER_EQUALS_TOTAL = " {0:+#;-#; } = {1}";
    }
}
