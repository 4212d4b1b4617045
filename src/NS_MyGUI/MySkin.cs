/*
 * Builds a GUISkin for the immediate-mode GUI from a skin asset and textures under Resources, and
 * installs it as GUI.skin. Instance creates a GameObject carrying the component when the static
 * field is null. Apply runs a one-time setup guarded by wasInited: it fills the RectOffset fields,
 * then calls InitSkin to load and style the asset. After that, Apply assigns GUI.skin on every
 * call. Padding scales with the shorter screen side through ScreenPersentage, while borders and
 * scrollbar sizes stay in fixed pixels.
 */
using UnityEngine;

namespace NS_MyGUI
{
    public class MySkin : MonoBehaviour
    {      
        
        /// <summary>
        /// Overwritten by the loaded asset in InitSkin, so a skin set in the Inspector is replaced
        /// on the first Apply.
        /// </summary>
        public GUISkin  SkinMy;

        private static MySkin instance;
        /// <summary>
        /// The static field is assigned only here, so a MySkin already placed in a scene is not
        /// picked up. Unity's overloaded null check also treats a destroyed instance as null, so a
        /// new GameObject and component are created after that.
        /// </summary>
        public static MySkin Instance
        {
            get
            {
                if (instance == null)
                {
                    GameObject go = new GameObject("MySkin_Singletone");
                    instance = go.AddComponent<MySkin>();
                }

                return instance;
            }
        }

        #region texture part
 
 
        void Start()
        { 
        }
        #endregion

        #region flag init part

        /// <summary>
        /// Set only after InitSkin returns; if InitSkin throws, the flag stays false and the next
        /// Apply runs the whole setup again.
        /// </summary>
        private bool wasInited = false;

        private Texture2D button_normal;

        /// <summary>
        /// The RectOffset fields must be filled before InitSkin runs, because InitSkin copies them
        /// into the styles.
        /// </summary>
        private void InitAutoFlag()
        {
            if (!wasInited)
            {
                // A zero border means no part of the background texture is kept unstretched; the
                // whole image scales to the element.
                int STUB_RECT_BORDER_BUTTON = 0;
                RECT_buttonBorder = new RectOffset(STUB_RECT_BORDER_BUTTON, STUB_RECT_BORDER_BUTTON, STUB_RECT_BORDER_BUTTON, STUB_RECT_BORDER_BUTTON);
                int STUB_RECT_BORDER_BOX = 0;
                RECT_boxBorder = new RectOffset(STUB_RECT_BORDER_BOX, STUB_RECT_BORDER_BOX, STUB_RECT_BORDER_BOX, STUB_RECT_BORDER_BOX);
                int VERTICAL_SLIDER_LEFT = 0;
                int VERTICAL_SLIDER_TOP = 10;
                // RectOffset takes left, right, top, bottom: the top and bottom 10 px of the
                // scrollbar texture keep their size as end caps while the middle stretches.
                RECT_verticalScrollbar = new RectOffset(VERTICAL_SLIDER_LEFT, VERTICAL_SLIDER_LEFT, VERTICAL_SLIDER_TOP, VERTICAL_SLIDER_TOP);
                int VERTICAL_SLIDER_THUMB = 2;
                RECT_verticalScrollbarThumb = new RectOffset(VERTICAL_SLIDER_THUMB, VERTICAL_SLIDER_THUMB, VERTICAL_SLIDER_THUMB, VERTICAL_SLIDER_THUMB);

                int TEXTAREA_BORDER = 4;
                RECT_textAreaBorder = new RectOffset(TEXTAREA_BORDER, TEXTAREA_BORDER, TEXTAREA_BORDER, TEXTAREA_BORDER);


                InitSkin();

                wasInited = true;
            }
        }

        // init resources
        public void Apply()
        {
            InitAutoFlag();
            GUI.skin = SkinMy;
        
            

        }
        #endregion


        private RectOffset RECT_buttonBorder;
        private RectOffset RECT_boxBorder;
        private RectOffset RECT_verticalScrollbar;
        private RectOffset RECT_verticalScrollbarThumb;
        private RectOffset RECT_textAreaBorder;
 

        private void InitSkin()
        {
            // The path is relative to a Resources folder and has no file extension; the as cast
            // yields null when the asset is missing or is not a GUISkin.
            SkinMy = Resources.Load("CP_MyGUI/GUISkin_myGUI") as GUISkin;




            Texture2D btn = null;

 

            SkinMy.box.wordWrap = false;



            SkinMy.button.border = RECT_buttonBorder;
            SkinMy.button.alignment = TextAnchor.MiddleCenter;

            btn = LoadTexture("button_normal");
            SkinMy.button.normal.background = btn;
            SkinMy.button.normal.textColor = Color.white;

            btn = LoadTexture("button_hover");
            SkinMy.button.hover.background = btn;
            SkinMy.button.hover.textColor = Color.white;

            btn = LoadTexture("button_active");
            SkinMy.button.active.background = btn;
            SkinMy.button.active.textColor = Color.white;



            // One percent of the shorter screen side, truncated to int; on a 720x1280 screen, 720
            // / 100 = 7.2 gives 7 px of padding on each side.
            int pad = ScreenPersantage_v1f1.ScreenPersentage.PersentToPX(1);
            SkinMy.button.padding = new RectOffset(pad, pad, pad, pad);
            SkinMy.button.margin = new RectOffset(0, 0, 0, 0);


            // This overrides the MiddleCenter set above, so buttons end up with top-left aligned
            // content.
            SkinMy.button.alignment = TextAnchor.UpperLeft;

            SkinMy.box.border = RECT_boxBorder;
            SkinMy.box.alignment = TextAnchor.UpperLeft;

            int padc = ScreenPersantage_v1f1.ScreenPersentage.PersentToPX(1);
            SkinMy.box.padding = new RectOffset(padc, padc, padc, padc);
            SkinMy.box.margin = new RectOffset(0, 0, 0, 0);

            // This overrides the false set at the start of the method, so box text does wrap.
            SkinMy.box.wordWrap = true;
            SkinMy.box.normal.textColor = Color.white;

            btn = LoadTexture("box");
            SkinMy.box.normal.background = btn;


            SkinMy.verticalScrollbar.border = RECT_verticalScrollbar;
            // A fixed 10 px width that does not scale with screen size, unlike the padding above.
            SkinMy.verticalScrollbar.fixedWidth = 10;

            btn = LoadTexture("vslider");
            SkinMy.verticalScrollbar.normal.background = btn;

            SkinMy.verticalScrollbarThumb.border = RECT_verticalScrollbarThumb;
            SkinMy.verticalScrollbarThumb.fixedWidth = 9;
            // A fixedHeight of 0 means the height is not fixed, so the thumb length follows the
            // scroll view's content ratio.
            SkinMy.verticalScrollbarThumb.fixedHeight = 0;

            btn = LoadTexture("thumb");
            SkinMy.verticalScrollbarThumb.normal.background = btn;



            // Reuses the vertical thumb's border of 2 px on every side; since it is symmetric, it
            // fits a horizontal thumb too.
            SkinMy.horizontalScrollbarThumb.border = RECT_verticalScrollbarThumb;
            SkinMy.horizontalScrollbarThumb.fixedHeight = 9;
            SkinMy.horizontalScrollbarThumb.fixedWidth = 0;

            btn = LoadTexture("thumb");
            SkinMy.horizontalScrollbarThumb.normal.background = btn;

            SkinMy.textArea.border = RECT_textAreaBorder;
            SkinMy.textArea.name = "textarea";

            // The same texture goes to the normal, hover and focused states, so the field's
            // background does not change on hover or focus.
            btn = LoadTexture("text");

            SkinMy.textArea.normal.background = btn;
            SkinMy.textArea.hover.background = btn;
            SkinMy.textArea.focused.background = btn;

            SkinMy.textArea.normal.textColor = Color.white;
            SkinMy.textArea.hover.textColor = Color.white;
            SkinMy.textArea.focused.textColor = Color.white;


            // Left 6, right 3, top 4 and bottom 3 fixed pixels, not scaled with the screen.
            SkinMy.textArea.padding = new RectOffset( 6, 3, 4, 3);


            SkinMy.textField.border = RECT_textAreaBorder;
            SkinMy.textField.name = "textarea";

            btn = LoadTexture("text");

            SkinMy.textField.normal.background = btn;
            SkinMy.textField.hover.background =  btn;
            SkinMy.textField.focused.background = btn;

            SkinMy.textField.normal.textColor = Color.white;
            SkinMy.textField.hover.textColor = Color.white;
            SkinMy.textField.focused.textColor = Color.white;

            SkinMy.textField.padding = new RectOffset(6, 3, 4, 3);


            SkinMy.settings.doubleClickSelectsWord = true;
            SkinMy.settings.tripleClickSelectsLine = true;
            SkinMy.settings.cursorColor = Color.white;
            SkinMy.settings.cursorFlashSpeed = -1;
            // Color components run from 0 to 1, so the 0–255 values are divided by 255f; an alpha
            // of 178/255, about 0.7, keeps selected text visible under the highlight.
            SkinMy.settings.selectionColor = new Color(255 / 255f, 98 / 255f, 0, 178 / 255f);



        }


        /// <summary>
        /// Logs an error and returns null when the texture is missing or is not a Texture2D;
        /// InitSkin assigns the result without checking, so that state simply gets no background.
        /// </summary>
        private Texture2D LoadTexture(string _name)
        {
            string path = "CP_MyGUI/Textures/";

            Texture2D item = Resources.Load(path + _name) as Texture2D;

            if (item == null)
            {
                Debug.LogError("GUISkin initialization - can't find texture " + _name);
                return null;
            }

            return item;
        }


    }





}
