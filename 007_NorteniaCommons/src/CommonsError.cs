/*
 * Defines the Commons component's error codes as the sum of a registered component base, a
 * category offset and a running index. The component code 100000 is registered under "Commons"
 * when the class initializes. Each nested category class owns its own Builder, so codes are handed
 * out in declaration order within a category: Util yields 101001 to 101010, Config 102001 and
 * 102002, Value 103001 to 103005, UI 104001 and EventHandling 105001.
 */
namespace Nortenia.Commons
{
    /// <summary>
    /// Provides internal constants related to error category codes of the
    /// platform.
    /// </summary>
    /// <remarks>
    /// Do not use this class outside of the Commons component implementation.
    /// </remarks>
    internal static class CommonsError
    {
        /// <summary>
        /// Registering again under the same name is accepted. Any other component that registers
        /// 100000 under a different name gets an InvalidStateException.
        /// </summary>
        private static readonly int COMPONENT = ErrorCodeHelper.RegisterComponentCode(100000, "Commons");

        public static class Util
        {
            public const int CATEGORY = 1000;
            /// <summary>
            /// This must stay above the fields that call Next, because static initializers run in
            /// textual order and builder would still be null when they ran. Inserting or reordering
            /// fields shifts every later code: a new field placed before PRECONDITION_VIOLATION
            /// turns it from 101003 into 101004.
            /// </summary>
            private static ErrorCodeHelper.Builder builder = new ErrorCodeHelper.Builder(COMPONENT, CATEGORY);

            public static readonly int INVARIANT_VIOLATION = builder.Next();
            public static readonly int UNABLE_TO_GENERATE_COMPUTER_ID = builder.Next();
            public static readonly int PRECONDITION_VIOLATION = builder.Next();
            public static readonly int CANNOT_GET_PROPERTY_INFO = builder.Next();
            public static readonly int CANNOT_GET_PROPERTY_GETTER = builder.Next();
            public static readonly int CANNOT_GET_PROPERTY_SETTER = builder.Next();
            public static readonly int CANNOT_GET_PROPERTY_EVENT_INFO = builder.Next();
            public static readonly int CANNOT_GET_NO_ARG_CTOR = builder.Next();
            public static readonly int CANNOT_GET_CTOR = builder.Next();
            public static readonly int DYNAMIC_TYPE_NOT_FOUND = builder.Next();
        }

        public static class Config
        {
            public const int CATEGORY = 2000;
            private static ErrorCodeHelper.Builder builder = new ErrorCodeHelper.Builder(COMPONENT, CATEGORY);

            public static readonly int MISSING_REQUIRED_CONFIG_FILE = builder.Next();
            public static readonly int SERVICE_LOCATOR_INIT_FAILURE = builder.Next();
        }

        public static class Value
        {
            public const int CATEGORY = 3000;
            private static ErrorCodeHelper.Builder builder = new ErrorCodeHelper.Builder(COMPONENT, CATEGORY);

            public static readonly int INTERNAL_INVALID_NULL = builder.Next();
            public static readonly int USER_SUPPLIED_INVALID_NULL_OR_EMPTY = builder.Next();
            public static readonly int OUT_OF_BOUNDS = builder.Next();
            public static readonly int ENUM_OUT_OF_BOUNDS = builder.Next();
            public static readonly int ILLEGAL_VALUE = builder.Next();
        }

        public static class UI
        {
            public const int CATEGORY = 4000;
            private static ErrorCodeHelper.Builder builder = new ErrorCodeHelper.Builder(COMPONENT, CATEGORY);

            public static readonly int USER_INTERFACE_INCONSISTENCY = builder.Next();
        }

        public static class EventHandling
        {
            public const int CATEGORY = 5000;
            private static ErrorCodeHelper.Builder builder = new ErrorCodeHelper.Builder(COMPONENT, CATEGORY);

            public static readonly int EVENT_DELIVERY_FAILURE = builder.Next();
        }
    }
}
