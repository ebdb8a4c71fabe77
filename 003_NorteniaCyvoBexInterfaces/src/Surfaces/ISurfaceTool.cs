/*
 * Declares a tool that reports its type, a three-value ToolState, and start and current points;
 * only StartToolUse takes a canvas container.
 */
using System.Windows;
using Nortenia.Commons.Wpf.Controls;


namespace Nortenia.CyvoBex.Interfaces.Surfaces
{
    public enum ToolState
    {
        NotSelectedTool,
        Ready,
        InUse
    }


    public interface ISurfaceTool
    {
        Point StartPosition { get; }
        Point CurrentPosition { get; }
        SurfaceToolEnum ToolType { get; }
        void StartToolUse(IInputElementContainer canvas);
        void EndToolUse();
        ToolState State { get; }
    }
}
