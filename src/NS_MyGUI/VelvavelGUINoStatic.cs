using System;
using System.Runtime.InteropServices;
using UnityEngine;

namespace NS_MyGUI
{
    /// <summary>
    /// Immediate-mode helpers with per-instance state, so two instances track their presses
    /// independently. Every method must be called on every OnGUI event (layout, input and repaint),
    /// because state changes on MouseDown and MouseUp and drawing happens on Repaint.
    /// </summary>
    public class VelvavelGUINoStatic
    {

        /// <summary>
        /// Current scroll offset, kept between calls so the view remembers its position across
        /// frames.
        /// </summary>
        Vector2 scrollViewVector = Vector2.zero;

        Vector2 delta;

        /// <summary>
        /// Only y is read, as the height of the scrollable content; x is unused by the scroll view.
        /// </summary>
        public Vector2 scrollArea;

        #region Поля для пересозданиия решения с trueTouch

        GUIStyle style_oneImage_buttonNormal;
        GUIStyle style_oneImage_buttonHover;
        GUIStyle style_oneImage_buttonActive;



        bool wasInited = false;

        bool dragBegin = false;

        bool buttonPressd = false;
        /// <summary>
        /// Курсор(мышка) нажатие.
        /// </summary>
        Rect mouseDownPosition = new Rect();

        GUIStyle curentStyle;

        //SS - штука из старого кода
        bool buttonPressdSS = false;
        /// <summary>
        /// Indexed by fingerId 0..3. Stores Time.time of the last state reported for that finger,
        /// so one finger yields at most one DOWN or HOLDING per frame even though OnGUI runs
        /// several times per frame.
        /// </summary>
        float[] lastCallTime = new float[4] { 0, 0, 0, 0 };
        /// <summary>
        /// Rect the finger went down on. The release counts only on a button whose rect is equal
        /// field by field, so buttons must be drawn at the same rect every call.
        /// </summary>
        Rect[] mouseDownPositionSS = new Rect[4] { new Rect(), new Rect(), new Rect(), new Rect() };
        /// <summary>
        /// True while a finger that went down on some button is still being tracked; cleared on
        /// Ended, on leaving the rect, or on Canceled.
        /// </summary>
        bool[] touchBegan = new bool[4] { false, false, false, false };

        GUIStyle curentStyleSS;

        #endregion Поля для пересозданиия решения с trueTouch

        public VelvavelGUINoStatic()
        {
           
        }


        /// <summary>
        /// Приминаем жесты
        /// </summary>
        /// <param name="_viewRect"></param>
        public void BeginScrolView(Rect _viewRect)
        {
          
            // Delta is read for every event type, but it is applied only on ScrollWheel; the label
            // below shows whatever the last event carried.
            delta = Event.current.delta;

            if (Event.current.type == EventType.ScrollWheel && _viewRect.Contains(Event.current.mousePosition))
            {
                // Wheel direction is inverted on Android relative to other platforms, so the same
                // gesture moves content the same visible way.
                if (CheckPlatform.IsAndroid == true)
                {
                    scrollViewVector.y = scrollViewVector.y + delta.y;
                }
                else
                {
                    scrollViewVector.y = scrollViewVector.y - delta.y;
                }

            }

            GUI.Label(new Rect(0, 0, Screen.width, 25), delta.x + "   " + delta.y);

            // Inset of 4 + 2 = 6 px on each side; the inner scroll rect is 12 px narrower and
            // shorter than _viewRect, e.g. a 300x200 view gives 288x188.
            int _DRAW_GRID_STEP = 4;
            int _DRAW_OFFSET = 2;
            int _DRAW_TOTAL = _DRAW_GRID_STEP + _DRAW_OFFSET;


            GUI.Box(
                // куда слепить боксик (прямоугольник)
                _viewRect,
                // что на плитку  (строка)
                string.Empty);



            // The content rect is another 15 px narrower to leave room for the vertical scrollbar,
            // so no horizontal scrollbar appears. The caller must close it with GUI.EndScrollView.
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
        /// Builds the three styles once, on first use, because GUI.skin can only be read inside
        /// OnGUI. Each style holds only one background in normal, so the state can be forced by
        /// choosing the style.
        /// </summary>
        void InitAutoflag()
        {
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
                style_oneImage_buttonHover.padding = GUI.skin.button.padding;


                style_oneImage_buttonNormal.normal.background = GUI.skin.button.normal.background;
                style_oneImage_buttonNormal.border = GUI.skin.button.border;
                style_oneImage_buttonNormal.alignment = GUI.skin.button.alignment;
                style_oneImage_buttonNormal.fontSize = GUI.skin.button.fontSize;
                style_oneImage_buttonNormal.padding = GUI.skin.button.padding;

                // Active also goes into normal, because GUI.Box draws normal unless the control is
                // really active.
                style_oneImage_buttonActive.active.background = GUI.skin.button.active.background;//скинуть в два актив
                style_oneImage_buttonActive.normal.background = GUI.skin.button.active.background;
                style_oneImage_buttonActive.border = GUI.skin.button.border;
                style_oneImage_buttonActive.alignment = GUI.skin.button.alignment;
                style_oneImage_buttonActive.fontSize = GUI.skin.button.fontSize;
                style_oneImage_buttonActive.padding = GUI.skin.button.padding;

                wasInited = true;
            }
        }

        /// <summary>
        /// Кнопка (хавер и ан ап) с корректной обработкой ВА.
        /// </summary>
        /// <param name="_buttonRect">Область кнопки</param>
        /// <param name="_text">Любой текст</param>
        /// <param name="_textAncor">Выбор выравнивания текста (дефолт - центр)</param>
        /// <param name="emptySkin">Пропуск скина</param>
        /// <returns>Нажатие <see cref="bool"/> (отпущена-нет)</returns>
        public bool ButtonScrollAdapted(
          Rect _buttonRect, string _text, [Optional][DefaultParameterValue(TextAnchor.MiddleCenter)] TextAnchor _textAncor, bool emptySkin = false)
        {

            InitAutoflag();

            if (curentStyle == null)
            {
                curentStyle = style_oneImage_buttonNormal;
            }
            bool pressd = false;

            Event e = Event.current;

            // No press in progress: show hover, and on MouseDown remember this button's rect. Only
            // one press is tracked for all buttons of the instance.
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
                    // While pressed, only the button that got the MouseDown is drawn active; the
                    // others are drawn normal.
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
                    // Small wheel jitters under 1.5 keep the press; a larger scroll turns the
                    // gesture into a drag and forgets the pressed rect, so the release cannot
                    // fire.
                    if (Mathf.Abs(e.delta.y) > 1.5f)
                    {
                        curentStyle = style_oneImage_buttonNormal;
                        mouseDownPosition = new Rect();
                        dragBegin = true;
                    }


                }
            }



            // Every button sees the MouseUp, and each resets the shared press flags, so a release
            // anywhere ends the press.
            if (e.type == EventType.MouseUp)
            {
                if (mouseDownPosition.x == _buttonRect.x &&
                     mouseDownPosition.y == _buttonRect.y &&
                     mouseDownPosition.width == _buttonRect.width &&
                     mouseDownPosition.height == _buttonRect.height)
                {
                    // Cleared after the first match so a second button at the same rect in the
                    // same event cannot fire too.
                    mouseDownPosition = new Rect();
                    pressd = _buttonRect.Contains(e.mousePosition);
                }
                buttonPressd = false;
                dragBegin = false;
            }

            // This writes into the shared style object, so the alignment stays set for later
            // buttons until it is changed again.
            curentStyle.alignment = _textAncor;

            if (emptySkin == true)
            {
                // Drawn with a bare style for text only, in the alignment asked for.
                curentStyle = new GUIStyle { alignment = _textAncor };
            }
            GUI.Box(_buttonRect, _text, curentStyle);
            // Reset so the next button starts from the normal look instead of inheriting this
            // one's hover or active state.
            curentStyle = style_oneImage_buttonNormal;
            return pressd;
        }


        /// <summary>
        /// 3.2.1) СОСТОЯНИЯ-ТОЧНОГО-ТАЧА. Юзается вкупе с MyTouches
        /// + цвет, управляется EventDetected не в Инпуте (ПК) а в онЖуаче, без баблинга
        /// </summary>
        /// <param name="_buttonRect">Кливой область</param>
        /// <param name="_text">Любой текст</param>
        /// <param name="emptySkin">Скин</param>
        /// <returns>
        /// Возвращает перечисление <see cref="EnButtonState"/> : _down, _holding, _up_out_of_button, _up_on_down_rect или false.
        ///  <para>Работает со всеми ориентациями координат, проверено!</para>
        ///  <para>Любой текст по кркаеавости - 1 клик = 1 true, второй клик не проходит</para>
        /// </returns>
        public EnButtonState ButtonShowStates(Rect _buttonRect, string _text, [Optional][DefaultParameterValue(TextAnchor.MiddleCenter)] TextAnchor _textAncor, bool emptySkin = false)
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

                // Touch y counts from the bottom of the screen and GUI y from the top; e.g. with
                // Screen.height 1080, touch y 80 becomes GUI y 1000.
                Vector2 touchGuiPosition = new Vector2(_touch.position.x, Screen.height - _touch.position.y);

                // флаг порешил в пользу - если тпука не выбрана, отправляем ее в костыля ДАУНа
                if (touchBegan[_touch.fingerId] == false)
                {
                    // DOWN needs a Began touch inside the rect and no earlier report in this frame
                    // for that finger, so repeated OnGUI calls in one frame do not report it
                    // twice.
                    if (_touch.phase == TouchPhase.Began
                        && _buttonRect.Contains(touchGuiPosition)
                        && lastCallTime[_touch.fingerId] != Time.time)
                    {

                        lastCallTime[_touch.fingerId] = Time.time;

                        mouseDownPositionSS[_touch.fingerId] = _buttonRect;//заполняем тупо
                        touchBegan[_touch.fingerId] = true;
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
                            // HOLDING - выбираем также фазы stationary и moved
                            // время обработки фаз - в XL
                            if (_touch.phase == TouchPhase.Stationary || _touch.phase == TouchPhase.Moved)
                            {

                                curentStyleSS = style_oneImage_buttonActive;

                                // HOLDING is reported at most once per frame, but the active style
                                // is applied on every call.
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
                                // Есть осознанно, качественно выбрали РЕАЛЬНЫЙ тач внутри кнопки и отпустили, и то что нам надо - отработано
                                pressd = EnButtonState.UP_ON_DOWN_RECT;
                            }
                        }
                        else
                        {
                            // Any phase outside the down rect ends the tracking at once, even
                            // before the finger is lifted.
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

                // громадный знаконесчитываетель  TouchPhase.Stationary (Текущая позиция касания не считывается.)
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
