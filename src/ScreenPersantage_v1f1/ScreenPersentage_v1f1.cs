using UnityEngine;

namespace ScreenPersantage_v1f1
{
    /// <summary>
    /// convert persentages to pixels using scren size in pixels
    /// use it for set width of gui elements in fn of screen size
    /// </summary>
    public static class ScreenPersentage
    {
        /// <summary>
        /// Screen size is read once, when the class is first used, so later rotations or resizes
        /// are not reflected.
        /// </summary>
        static ScreenPersentage()
        {
            InitScreenSize();
            InitPersentToPixelProportion();
            InitDefaultFontSize();
        }

        #region init pixel to persentage proportion
        // Screen size in pixels
        private static int screenSizePX;

        // Pixel number in 1 persentage unit
        private static float persentToPixelProportion;


        private static int defaultFontSizePX;

        #endregion
        #region init persentage to pixel values support

        /// <summary>
        /// get you lenght in persentages and convert it to pixel for speceffic device
        /// </summary>
        /// <param name="_persents">
        /// All your coordinates must be setted in persentages.
        /// persentage is a 1 value of 100 proc. screen size. 
        /// i mean 100 proceets for screen width and 100 procents for screen height.
        /// Start point == top left corner of screen
        /// </param>
        /// <returns>pixel count in persentage from all screen size</returns>
        public static int PersentToPX(float _persents)
        {
            // calc pixels from persentage
            return (int)(_persents * persentToPixelProportion);
        }

        public static float PersentToPX_f(float _persents)
        {
            // calc pixels from persentage

            return _persents * persentToPixelProportion;
        }

        public static void AdaptFontSize()
        {
            SetFontSizePX(defaultFontSizePX);
            
     
            
        }

        public static void SetFontSizePX(int _sizePX)
        {

            GUI.skin.label.fontSize = _sizePX;
            GUI.skin.box.fontSize = _sizePX;
            GUI.skin.button.fontSize = _sizePX;
            GUI.skin.textField.fontSize = _sizePX;
            GUI.skin.textArea.fontSize = _sizePX;

    
        }

        public static int DefaultFontSizePX { get { return defaultFontSizePX; } }

        private static void InitScreenSize()
        {
            screenSizePX = Screen.height;

            // Uses the shorter screen side, so 1% is the same in both orientations.
            if (Screen.width < screenSizePX)
            {
                screenSizePX = Screen.width;
            }
        }

        private static void InitPersentToPixelProportion()
        {
            // proportion beetween max screen size and 100 persentage

            // for example if screener limits (max size of screen in pixel) is 320 then 
            // our propor will be 3.2. This is how many pixels have 1% of screen
            persentToPixelProportion = screenSizePX / 100f;
        }

        /// <summary>
        /// this method will calculate font size acording to
        /// general GUI font preferences
        /// </summary>
        private static void InitDefaultFontSize()
        {
            // 6% of the shorter side, e.g. 48px for an 800px side.
            defaultFontSizePX = PersentToPX(Settings.FontSizeDefault_PERSENTS);

        }
        #endregion
    }

    public static class Settings
    {
        /// <summary>
        /// % from height
        /// 
        /// if the dynamic fonts are enabled, the font size is automaticaly
        /// scaled for this particular screenresolution
        /// </summary>
        public static float FontSizeDefault_PERSENTS = 6;
    }


}
