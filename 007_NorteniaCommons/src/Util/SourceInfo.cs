using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;

namespace Nortenia.Commons.Util
{
    /// <summary>
    /// This class provides methods to return information that is based on
    /// the Reflection and Debugging frameworks.  If you are doing this programmatically
    /// you don't want to hard code literals as it can be invalidated at run time. 
    /// </summary>
    public static class SourceInfo
    {
        /// <summary>
        /// Return the name of the source file for the currently executing function.
        /// </summary>
        public static string CurrentSourceFile()
        {
            // Frame 1 is the caller of this method. The file name is null when no debug symbols
            // are available.
            var stackFrame = new StackFrame( 1, true );
            return stackFrame.GetFileName();
        }

        /// <summary>
        /// Return the name of the parent directory containing the source for the
        /// currently executing function.
        /// </summary>
        public static string CurrentSourceDirectory()
        {
            // Returns null, not an exception, when there are no debug symbols.
            var stackFrame = new StackFrame( 1, true );
            var fileName = stackFrame.GetFileName();
            if ( fileName == null )
                return null;
            else
                return Path.GetDirectoryName( fileName );
        }

        /// <summary>
        /// Attempt to find the first source file on the call stack above the starting frame.
        /// </summary>
        /// <param name="maxDepth">the maximum search depth, to work around a .NET framework bug which causes infinite recursion.</param>
        /// <returns>Null if not found, otherwise, the stack frame where the match was made.</returns>
        public static StackFrame WalkUpStackPastSourceFile( int startingFrame, int maxDepth, string relativeSourceFile )
        {
            // must be at least 1 because startingFrame zero is this source file, and would
            // always be an trivially found match for the search.
            if ( startingFrame < 1 ) {
                throw new ArgumentOutOfRangeException( "startingFrame", startingFrame, "startingFrame must be at least 1 (zero would be the function called)" );
            }

            if ( maxDepth < startingFrame ) {
                throw new ArgumentOutOfRangeException( "maxDepth", maxDepth, "maxDepth must not be less than starting frame" );
            }

            // The pre-increment means the first frame examined is startingFrame + 1, and the last
            // is maxDepth + 1.
            int frame = startingFrame;
            while ( frame <= maxDepth ) {
                var stackFrame = new StackFrame( ++frame, true );
                var filename = stackFrame.GetFileName();
                // A frame without symbols ends the search, even if deeper frames have them.
                if ( filename == null ) {
                    break;
                }
                else if ( filename.EndsWith( relativeSourceFile ) ) {
                    // Frames whose file ends with the given relative name are skipped, so the
                    // first frame outside that file is the one returned.
                    continue;
                }
                else {
                    return stackFrame;
                }
            }
            return null;
        }

        /// <summary>
        /// This method returns the calling method for the current context.
        /// </summary>
        public static string GetCallingMethod()
        {
            var stackFrame = GetCallingMethodBase();
            // Returns an empty string, not null, when there is no method.
            return ( stackFrame == null ? string.Empty : stackFrame.Name );
        }

        /// <summary>
        /// Hides little stack crawling annoyances.  NOTE: Calling this function will change any stackframe number you see associated with this class.
        /// </summary>
        private static MethodBase GetCallingMethodBase()
        {
            // Frame 1 from here is the public method in this class that called this helper, and
            // frame 2 is that method's external caller. Callers of GetCallingMethod and GetCallingType
            // therefore see their own method.
            var stackFrame = new StackFrame( 2, true );
            return stackFrame.GetMethod();
        }

        /// <summary>
        /// This method returns the type that called the current execution context.  May
        /// return NULL if there is no managed caller.
        /// </summary>
        public static Type GetCallingType()
        {
            var method = GetCallingMethodBase();
            return ( method == null ? null : method.DeclaringType );
        }
    }
}
