/*
 * Holds a delegate type for a parameterless bool check on whether to cancel; the class name
 * clashes with System.Threading.Tasks.Task when both namespaces are imported.
 */
namespace Nortenia.Commons.Util
{
    public static class Task
    {
        public delegate bool ShouldCancel();
    }
}
