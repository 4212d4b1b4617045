/*
 * Android's display density: the screen's dots per inch over the 160 dpi baseline, so 420 dpi
 * gives 2.625.
 */
using UnityEngine;

namespace NS_AdMobVelvavel.DisplayMetrics_v1_COPED_FROM_LABYRINTH_GAME
{
    public static class DisplayMetrics
    {
        public static float density
        {
            get { return Screen.dpi / 160f; }
        }
    }
}
