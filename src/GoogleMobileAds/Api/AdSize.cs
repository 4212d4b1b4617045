namespace GoogleMobileAds.Api
{
    /// <summary>
    /// An ad's size in density-independent pixels; Banner is the standard 320x50.
    /// </summary>
    public class AdSize
    {
        public static readonly AdSize Banner = new AdSize(320, 50);

        public AdSize(int width, int height)
        {
            Width = width;
            Height = height;
        }

        public int Width { get; private set; }
        public int Height { get; private set; }
    }
}
