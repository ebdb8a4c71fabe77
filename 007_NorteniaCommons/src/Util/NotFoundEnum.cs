/*
 * Lists two outcomes, doing nothing or throwing, for when something is not found.
 */
namespace Nortenia.Commons.Util
{
    public enum NotFoundEnum
    {
        DoNothing,
        Throw
    }
}
