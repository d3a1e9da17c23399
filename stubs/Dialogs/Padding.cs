// Stand-in for the CAD host's dialog API (TFlex.Dialogs): the space around a control.
namespace TFlex.Dialogs
{
    /// <summary>Space around a control, in pixels.</summary>
    public struct Padding
    {
        public Padding(int left, int top, int right, int bottom)
        {
            Left = left;
            Top = top;
            Right = right;
            Bottom = bottom;
        }

        public int Left { get; }
        public int Top { get; }
        public int Right { get; }
        public int Bottom { get; }
    }
}
