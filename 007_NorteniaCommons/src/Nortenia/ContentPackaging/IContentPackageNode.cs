/*
 * Describes a named package entry, giving its short and full names and whether it is a file or a
 * directory.
 */
namespace Nortenia.ContentPackaging
{
    public interface IContentPackageNode
    {
        string SimpleName { get; }
        string FullName { get; }
        bool IsFile { get; }
        bool IsDirectory { get; }
    }
}
