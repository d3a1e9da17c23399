// Stand-in for the CAD host's dialog API (TFlex.Dialogs): an icon of a control or list item.
namespace TFlex.Dialogs
{
    /// <summary>An icon made from an image file; nothing is drawn, the path is kept.</summary>
    public class Icon
    {
        private Icon(string imagePath)
        {
            ImagePath = imagePath;
        }

        public string ImagePath { get; }

        public static Icon CreateByImagePath(string imagePath) => new Icon(imagePath);

        public override string ToString() => ImagePath;
    }
}
