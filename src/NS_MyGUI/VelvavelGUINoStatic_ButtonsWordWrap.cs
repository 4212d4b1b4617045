using System;
using System.Runtime.InteropServices;
using UnityEngine;

namespace NS_MyGUI
{
    /// <summary>
    /// Same as the plain helper, but the styles wrap words and the button's height follows its
    /// text.
    /// </summary>
    public class VelvavelGUINoStatic_ButtonsWordWrap
    {

        Vector2 scrollViewVector = Vector2.zero;

        Vector2 delta;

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
        /// Per-finger slots for fingerId 0..3; the time of the last report keeps each finger to one
        /// DOWN or HOLDING per frame.
        /// </summary>
        float[] lastCallTime = new float[4] { 0, 0, 0, 0 };
        /// <summary>
        /// Rect each finger went down on; a later state is reported only on a button whose rect
        /// matches field by field.
        /// </summary>
        Rect[] mouseDownPositionSS = new Rect[4] { new Rect(), new Rect(), new Rect(), new Rect() };
        bool[] touchBegan = new bool[4] { false, false, false, false };

        GUIStyle curentStyleSS;


        #endregion Поля для пересозданиия решения с trueTouch

        public VelvavelGUINoStatic_ButtonsWordWrap()
        {
           
        }


        /// <summary>
        /// Приминаем жесты
        /// </summary>
        /// <param name="_viewRect"></param>
        public void BeginScrolView(Rect _viewRect)
        {
          
            delta = Event.current.delta;

            // Android gets the opposite sign, so the same gesture scrolls the content the same way
            // on both.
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

            GUI.Label(new Rect(0, 0, Screen.width, 25), delta.x + "   " + delta.y);

            // 6 px inset on each side; a 300x200 view gives a 288x188 scroll rect, with content
            // 273 wide.
            int _DRAW_GRID_STEP = 4;
            int _DRAW_OFFSET = 2;
            int _DRAW_TOTAL = _DRAW_GRID_STEP + _DRAW_OFFSET;


            GUI.Box(
                // куда слепить боксик (прямоугольник)
                _viewRect,
                // что на плитку  (строка)
                string.Empty);



            // Content width leaves 15 px for the vertical scrollbar; content height comes from
            // scrollArea.y. The caller must close the view with GUI.EndScrollView.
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
        /// One-time style setup that must run inside OnGUI, where GUI.skin is readable. All three
        /// styles wrap words so the measured height matches the drawn text.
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
                style_oneImage_buttonHover.wordWrap = true;//HIGHLIGHT WORDWRAP


                style_oneImage_buttonNormal.normal.background = GUI.skin.button.normal.background;
                style_oneImage_buttonNormal.border = GUI.skin.button.border;
                style_oneImage_buttonNormal.alignment = GUI.skin.button.alignment;
                style_oneImage_buttonNormal.fontSize = GUI.skin.button.fontSize;
                style_oneImage_buttonNormal.padding = GUI.skin.button.padding;
                style_oneImage_buttonNormal.wordWrap = true;//HIGHLIGHT WORDWRAP


                // Active also goes into normal, because GUI.Box draws normal unless the control is
                // active.
                style_oneImage_buttonActive.active.background = GUI.skin.button.active.background;//скинуть в два актив
                style_oneImage_buttonActive.normal.background = GUI.skin.button.active.background;
                style_oneImage_buttonActive.border = GUI.skin.button.border;
                style_oneImage_buttonActive.alignment = GUI.skin.button.alignment;
                style_oneImage_buttonActive.fontSize = GUI.skin.button.fontSize;
                style_oneImage_buttonActive.padding = GUI.skin.button.padding;
                style_oneImage_buttonActive.wordWrap = true;

                wasInited = true;
            }
        }

        /// <summary>
        /// Кнопка (хавер и ан ап) с переносами, с корректной обработкой ВА.
        /// </summary>
        /// <param name="posX"> Позиция в плитке</param>
        /// <param name="posY"> Позиция по вертикали</param>
        /// <param name="width">Ширина плитки</param>
        /// <param name="_text">Любой текст</param>
        /// <param name="_textAncor">Выбор выравнивания текста (дефолт - верх-лево)</param>
        /// <returns><see cref="ButtonScrollAdapted_Return"/> 
        /// <para>Содержит <see cref="bool"/> (отпущена-нет)</para><para>плюс - выбранные ширина <see cref="float"/> и высота <see cref="float"/> Vector2 кнопки</para></returns>
        public ButtonScrollAdapted_Return ButtonScrollAdapted_HorAutoscale(
            int posX, int posY, int width, string _text, [Optional][DefaultParameterValue(TextAnchor.UpperLeft)] TextAnchor _textAncor, bool emptySkin = false)
        {

            InitAutoflag();

            if (curentStyle == null)
            {
                curentStyle = style_oneImage_buttonNormal;
            }

            // Height is measured with whatever style is current, before hover or active is chosen.
            // All three share font, padding and wrap, so the result is the same; it is truncated
            // to int.
            int _buttonHeight = (int)curentStyle.CalcHeight(new GUIContent(_text), width);

            // The rect is rebuilt on every call, so a change in text or width changes the rect and
            // stops a pending press from matching it.
            Rect _buttonRect = new Rect(posX, posY, width, _buttonHeight);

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
                    // Only the button whose rect matches the pressed one is drawn active.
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
                    // A scroll step over 1.5 cancels the pending click by clearing the pressed
                    // rect.
                    if (Mathf.Abs(e.delta.y) > 1.5f)
                    {
                        curentStyle = style_oneImage_buttonNormal;
                        mouseDownPosition = new Rect();
                        dragBegin = true;
                    }


                }
            }



            // The shared flags are reset by whichever button first handles the MouseUp.
            if (e.type == EventType.MouseUp)
            {
                if (mouseDownPosition.x == _buttonRect.x &&
                     mouseDownPosition.y == _buttonRect.y &&
                     mouseDownPosition.width == _buttonRect.width &&
                     mouseDownPosition.height == _buttonRect.height)
                {
                    // Cleared on the first match so the click is reported once.
                    mouseDownPosition = new Rect();
                    pressd = _buttonRect.Contains(e.mousePosition);
                }
                buttonPressd = false;
                dragBegin = false;
            }

            // This changes the shared style, so the alignment carries over to later calls.
            curentStyle.alignment = _textAncor;

            if (emptySkin == true)
            {
                curentStyle = new GUIStyle { alignment = _textAncor, wordWrap = true };
            }
            GUI.Box(_buttonRect, _text, curentStyle);
            curentStyle = style_oneImage_buttonNormal;



            // Size is width by measured height, e.g. width 200 and text that wraps to 3 lines
            // gives 200 by three line heights plus padding.
            return new ButtonScrollAdapted_Return(pressd, width, _buttonHeight);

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

                // Converts from bottom-up touch y to top-down GUI y: GUI y = Screen.height - touch
                // y.
                Vector2 touchGuiPosition = new Vector2(_touch.position.x, Screen.height - _touch.position.y);

                // флаг порешил в пользу - если тпука не выбрана, отправляем ее в костыля ДАУНа
                if (touchBegan[_touch.fingerId] == false)
                {
                    // The Time.time check blocks a second DOWN in the same frame when OnGUI runs
                    // more than once.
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
                            // Sliding off the rect ends tracking for this finger and reports
                            // UP_OUT_OF_BUTTON at once.
                            lastCallTime[_touch.fingerId] = Time.time;

                            Debug.Log("UP_OUT_OF_BUTTON" + Time.time);
                            curentStyleSS = style_oneImage_buttonNormal;
                            touchBegan[_touch.fingerId] = false;
                            pressd = EnButtonState.UP_OUT_OF_BUTTON;

                        }

                        // проверкау канец UP - нам туда неохота, посути довели тач до конца
                        if (_touch.phase == TouchPhase.Canceled)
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

        /// <summary>
        /// Типа значения на очень упертые скроллкейсы
        /// вернет показатели Клик (отпущена-нет), ширина <see cref="float"/> и высота <see cref="float"/> кнопки
        /// </summary>
        public class ButtonScrollAdapted_Return
        {
            /// <summary>
            /// Показатель нажатия кнопки
            /// </summary>
            public bool Pressd;
            /// <summary>
            /// Показатели (длина, ширина) для ополнзнгового текста и типа автоадаптации
            /// </summary>
            public Vector2 ButtonSize_dependentFromTextSize = Vector2.zero;



            /// <summary>
            /// Width and height are packed as x and y of the size vector.
            /// </summary>
            public ButtonScrollAdapted_Return(bool _pressd, float _buttonWidth, float _buttonHeight)
            {
                Pressd = _pressd;
                ButtonSize_dependentFromTextSize = new Vector2(_buttonWidth, _buttonHeight);
            }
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
