using System;
using UnityEngine;
using System.Runtime.InteropServices;


namespace NS_MyGUI
{
    /// <summary>
    /// Static variant: all state is shared by every caller in the app, so only one mouse press and
    /// one set of per-finger slots exist in total. Start and Update are empty; the methods are
    /// called from OnGUI.
    /// </summary>
    public class VelvavelGUIStatic : MonoBehaviour
    {

        /// <summary>
        /// Static scroll offset, so every scroll view drawn through this class shares one position.
        /// </summary>
        static Vector2 scrollViewVector = Vector2.zero;

        static Vector2 delta;

        public static Vector2 scrollArea;

        #region Поля для пересозданиия решения с trueTouch

        static GUIStyle style_oneImage_buttonNormal;
        static GUIStyle style_oneImage_buttonHover;
        static GUIStyle style_oneImage_buttonActive;



        static bool wasInited = false;

        static bool dragBegin = false;
        static bool buttonPressd = false;
        /// <summary>
        /// Курсор(мышка) нажатие.
        /// </summary>
        static Rect mouseDownPosition = new Rect();

        static GUIStyle curentStyle;

        //SS - штука из старого кода
        static float[] lastCallTime = new float[4] { 0, 0, 0, 0 };
        static bool buttonPressdSS = false;
        /// <summary>
        /// The pressed rect per finger; the release must land on a button whose rect matches
        /// exactly.
        /// </summary>
        static Rect[] mouseDownPositionSS = new Rect[4] { new Rect(), new Rect(), new Rect(), new Rect() };
        static bool[] touchBegan = new bool[4] { false, false, false, false };
        static GUIStyle curentStyleSS;

        #endregion Поля для пересозданиия решения с trueTouch

        public VelvavelGUIStatic()
        {
            
        }

        void Start()
        {
            
        }

        void Update()
        {
            
        }


        /// <summary>
        /// Приминаем жесты. Реализация только с MyTouch(DOWN, HOLDING,...)
        /// </summary>
        /// <param name="_viewRect"></param>
        public static void BeginScrolView(Rect _viewRect)
        {
           
            delta = Event.current.delta;

            // Wheel applied only inside the view, with the sign inverted on Android.
            if (Event.current.type == EventType.ScrollWheel && _viewRect.Contains(Event.current.mousePosition))
            {
                if (CheckPlatform.IsAndroid == true)
                {
                    scrollViewVector.y = scrollViewVector.y + delta.y;
                }
                else
                {
                    scrollViewVector.y = scrollViewVector.y - delta.y;
                }
            }
           

            // A 6 px inset on each side: the inner rect is 12 px smaller, and the content is a
            // further 15 px narrower for the scrollbar.
            int _DRAW_GRID_STEP = 4;
            int _DRAW_OFFSET = 2;
            int _DRAW_TOTAL = _DRAW_GRID_STEP + _DRAW_OFFSET;


            GUI.Box(
                // куда слепить боксик (прямоугольник)
                _viewRect,
                // что на плитку  (строка)
                string.Empty);



            // The caller must balance this with GUI.EndScrollView.
            scrollViewVector = GUI.BeginScrollView(
                // куда слепить (плитка) в котоую будет вставлено pos контенат из под ф-ии скрол бегин
                new Rect(
                    _viewRect.x + _DRAW_TOTAL,
                    _viewRect.y + _DRAW_TOTAL,

                    _viewRect.width - _DRAW_TOTAL * 2,
                    _viewRect.height - _DRAW_TOTAL * 2),
                // контекст скролла
                scrollViewVector,
                // в каких прделах скроллить
                new Rect(0, 0,
                    _viewRect.width - _DRAW_TOTAL * 2 - 15,
                    scrollArea.y)

                 );
        }

        /// <summary>
        /// One-time static style setup; it needs GUI.skin, so it must first run inside OnGUI. Text
        /// colours are copied from the skin's normal text colour.
        /// </summary>
        static void InitAutoflag()
        {

            #region Инит статических стилей
            if (wasInited == false)
            {
                style_oneImage_buttonNormal = new GUIStyle();
                style_oneImage_buttonActive = new GUIStyle();
                style_oneImage_buttonHover = new GUIStyle();

                //Указываем одиночные  тексутуры
                style_oneImage_buttonHover.normal.background = GUI.skin.button.hover.background;
                style_oneImage_buttonHover.border = GUI.skin.button.border;
                style_oneImage_buttonHover.alignment = GUI.skin.button.alignment;
                style_oneImage_buttonHover.fontSize = GUI.skin.button.fontSize;
                style_oneImage_buttonHover.normal.textColor = GUI.skin.button.normal.textColor;
                style_oneImage_buttonHover.padding = GUI.skin.button.padding;


                style_oneImage_buttonNormal.normal.background = GUI.skin.button.normal.background;
                style_oneImage_buttonNormal.border = GUI.skin.button.border;
                style_oneImage_buttonNormal.alignment = GUI.skin.button.alignment;
                style_oneImage_buttonNormal.fontSize = GUI.skin.button.fontSize;
                style_oneImage_buttonNormal.normal.textColor = GUI.skin.button.normal.textColor;
                style_oneImage_buttonNormal.padding = GUI.skin.button.padding;

                // Active is also put into normal, so GUI.Box shows the pressed look without a real
                // active control.
                style_oneImage_buttonActive.active.background = GUI.skin.button.active.background;//скинуть в два актив
                style_oneImage_buttonActive.active.textColor = GUI.skin.button.normal.textColor;
                style_oneImage_buttonActive.normal.background = GUI.skin.button.active.background;
                style_oneImage_buttonActive.normal.textColor = GUI.skin.button.normal.textColor;
                style_oneImage_buttonActive.border = GUI.skin.button.border;
                style_oneImage_buttonActive.alignment = GUI.skin.button.alignment;
                style_oneImage_buttonActive.fontSize = GUI.skin.button.fontSize;
                style_oneImage_buttonActive.padding = GUI.skin.button.padding;

                wasInited = true;
            }
            #endregion Инит статических стилей

        }



        /// <summary>
        /// Кнопка (хавер и ан ап) с корректной обработкой ВА (тач - дабл мышка).
        /// </summary>
        /// <param name="_buttonRect">Кликовый двойник.</param>
        /// <param name="_text">Любой текст.</param>
        /// <param name="_textAncor">Выбор выравнивания текста (дефолт - центр).</param>
        /// <param name="emptySkin">Пропуск скина (когда на кнопе отображать ничего нро.</param>
        /// <returns>ГалапонаНервот (отпущена-нет).</returns>
        public static bool ButtonScrollAdapted(
                Rect _buttonRect, string _text, [Optional][DefaultParameterValue(TextAnchor.MiddleCenter)] TextAnchor _textAncor, bool emptySkin = false)
        {

            InitAutoflag();

            if (curentStyle == null)
            {
                curentStyle = style_oneImage_buttonNormal;
            }
           
            bool pressd = false;

            Event e = Event.current;

            if (buttonPressd == false)
            {
                if (_buttonRect.Contains(e.mousePosition) == true)
                {
                    curentStyle = style_oneImage_buttonHover;

                    if (e.type == EventType.MouseDown)
                    {
                        buttonPressd = true;
                        mouseDownPosition = _buttonRect;
                    }
                }
            }
            else
            {
                if (dragBegin == false)
                {
                    // The pressed button draws active and the rest draw normal while the press
                    // lasts.
                    if (mouseDownPosition.x == _buttonRect.x &&
                        mouseDownPosition.y == _buttonRect.y &&
                        mouseDownPosition.width == _buttonRect.width &&
                        mouseDownPosition.height == _buttonRect.height)
                    {
                        curentStyle = style_oneImage_buttonActive;
                    }
                    else
                    {
                        curentStyle = style_oneImage_buttonNormal;
                    }

                }
                if (e.type == EventType.ScrollWheel)
                {
                    // A larger scroll turns the gesture into a drag and drops the pressed rect, so
                    // the click will not fire.
                    if (Mathf.Abs(e.delta.y) > 1.5f)
                    {
                        curentStyle = style_oneImage_buttonNormal;
                        mouseDownPosition = new Rect();
                        dragBegin = true;
                    }
                }
            }



            // Any button handling the MouseUp clears the shared flags, so the press ends wherever
            // the release happens.
            if (e.type == EventType.MouseUp)
            {
                if (mouseDownPosition.x == _buttonRect.x &&
                     mouseDownPosition.y == _buttonRect.y &&
                     mouseDownPosition.width == _buttonRect.width &&
                     mouseDownPosition.height == _buttonRect.height)
                {
                    // The rect is cleared on a match so only one button reports the click.
                    mouseDownPosition = new Rect();
                    pressd = _buttonRect.Contains(e.mousePosition);
                }
                buttonPressd = false;
                dragBegin = false;
            }

            // The alignment is written into the shared static style and stays for later callers.
            curentStyle.alignment = _textAncor;

            if (emptySkin == true)//облом первопроходцу
            {
                curentStyle = new GUIStyle { alignment = _textAncor };
            }
            GUI.Box(_buttonRect, _text, curentStyle);
            curentStyle = style_oneImage_buttonNormal;

            return pressd;
        }



        /// <summary>
        /// 3.2) СПСОБ СОСТОЯНИЙ-ТОЧНОГО-ТАЧА. Юзается вкупе с MyTouches.
        /// </summary>
        /// <param name="_buttonRect">Кликовый двойник.</param>
        /// <param name="_text">Любой текст.</param>
        /// <param name="emptySkin">Скин.</param>
        /// <returns>
        /// Возвращает перечисление <see cref="EnButtonState"/> : _down, _holding, _up_out_of_button, _up_on_down_rect или false.
        ///  <para>Работает со всеми ориентациями координат, проверено!</para><para>1 клик = 1 true, второй клик не проходит</para>
        /// </returns>
        public static EnButtonState ButtonShowStates(Rect _buttonRect, string _text, [Optional][DefaultParameterValue(TextAnchor.MiddleCenter)] TextAnchor _textAncor, bool emptySkin = false)
        {
            InitAutoflag();

            if (curentStyleSS == null)
            {
                curentStyleSS = style_oneImage_buttonNormal;
            }

            EnButtonState pressd = EnButtonState.FALSE;//дефолтное значение: без кнопки не нажа


            foreach (Touch _touch in Input.touches)
            {
                // все больше 4 пальца - нам не нужно, не
                if (_touch.fingerId > 3)
                {
                    continue;
                }

                // Flips touch y from bottom-up to GUI top-down.
                Vector2 touchGuiPosition = new Vector2(_touch.position.x, Screen.height - _touch.position.y);

                // флаг порешил в пользу - если тпука не выбрана, отправляем ее в костыля ДАУНа
                if (touchBegan[_touch.fingerId] == false)
                {
                    // At most one DOWN per finger per frame, through the Time.time check.
                    if (_touch.phase == TouchPhase.Began 
                        && _buttonRect.Contains(touchGuiPosition) 
                        && lastCallTime[_touch.fingerId] != Time.time)
                    {

                        lastCallTime[_touch.fingerId] = Time.time; 

                        mouseDownPositionSS[_touch.fingerId] = _buttonRect;//заполняем тупо
                        touchBegan[_touch.fingerId] = true;//гениально просто- если мы при нажатии тупо не в кнопе, то ЗАБИВАЕМ на прую во вселенную
                        pressd = EnButtonState.DOWN;
                        
                    }

                }
                else//а если выбрали - останемся в хавере
                {

                    // дальше рисуем все три состояния ховер-актив-не

                    // то есть подствека (UpOnDown должен быть явно выбран - палец при даунении должен был быть в прямоугольнике)
                    if (mouseDownPositionSS[_touch.fingerId].x == _buttonRect.x && 
                         mouseDownPositionSS[_touch.fingerId].y == _buttonRect.y && 
                         mouseDownPositionSS[_touch.fingerId].width == _buttonRect.width && 
                         mouseDownPositionSS[_touch.fingerId].height == _buttonRect.height)
                    {

                        // нам из фазы можно взять данные - если он не в буттоне, то
                        // ВНЕЗАПНО неха обрабатывать - пофиг даже на холдинг
                        if (_buttonRect.Contains(touchGuiPosition)) // тыкает
                        {
                            // HOLDING - выбираем також фазы stationary и moved
                            // время обработки фаз - в XL
                            if (_touch.phase == TouchPhase.Stationary|| _touch.phase == TouchPhase.Moved)
                            {
                                 
                                curentStyleSS = style_oneImage_buttonActive;

                                // While the finger is held inside the rect, HOLDING is reported
                                // once per frame.
                                if (lastCallTime[_touch.fingerId] != Time.time)
                                {
                                    pressd = EnButtonState.HOLDING;
                                    lastCallTime[_touch.fingerId] = Time.time;
                                }

                            }

                            // обработка (true клика) при UP
                            if (_touch.phase == TouchPhase.Ended)
                            {
                                touchBegan[_touch.fingerId] = false;
                                // Есть осознанно, качклвенно выбрали РЕАЛЬНЫЙ тач внутри кнопки и отпустили, и то что нам надо - отработано
                                pressd = EnButtonState.UP_ON_DOWN_RECT;
                            }
                        }
                        else
                        {
                            // Leaving the rect ends tracking immediately and reports
                            // UP_OUT_OF_BUTTON.
                            lastCallTime[_touch.fingerId] = Time.time;

                            Debug.Log("UP_OUT_OF_BUTTON" + Time.time);
                            curentStyleSS = style_oneImage_buttonNormal;
                            touchBegan[_touch.fingerId] = false;
                            pressd = EnButtonState.UP_OUT_OF_BUTTON;
                           
                    }
                     
                        // проверкау канец UP - нам туда неохота, посути довели тач до конца
                        if ( _touch.phase == TouchPhase.Canceled)
                        {
                            pressd = EnButtonState.UP_OUT_OF_BUTTON;
                            touchBegan[_touch.fingerId] = false;
                        }
                        }
                 }

                // громадный знаконесчитывательный флаг  TouchPhase.Stationary (Текущая позиция касания не считывается.)
                // Если палец задерживается, то будут поступать
                // сообщения типа Stationary, но позиция не будет считываться заново
                
            }
            
            
                curentStyleSS.alignment = _textAncor;

            if (emptySkin == true)
            {
                curentStyleSS = new GUIStyle { alignment = _textAncor };
            }

            GUI.Box(_buttonRect, _text, curentStyleSS);
            curentStyleSS = style_oneImage_buttonNormal;

            return pressd;
        }


       



        public enum EnButtonState
        {
            DOWN,
            HOLDING,
            UP_OUT_OF_BUTTON,
            UP_ON_DOWN_RECT,
            FALSE,
        }
    }
}
