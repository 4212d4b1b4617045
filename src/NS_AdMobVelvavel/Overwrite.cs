/*
 * Fixes the gender flag that AdMobAdRequestDefault.Get reads, called before every request is
 * built.
 */
using UnityEngine;

namespace NS_AdMobVelvavel
{
    namespace NS_API
    {
        public static class Overwrite
        {
            public static void SetTargeting()
            {
                AdMobAdRequestDefault.IsMale = false;
            }
        }


    }
}
