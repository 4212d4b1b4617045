/*
 * Converts the 50 dp banner height into screen pixels once, on first use of the class; density
 * 2.625 gives 131.
 */
using UnityEngine;
 
namespace NS_AdMobVelvavel
{
public static class AdsSizeHelper {

    static AdsSizeHelper()
    {
        Calculate_Banner_HEIGHT_PIXELS();
    }

    public static int Banner_HEIGHT_PIXELS = 1;

    static void Calculate_Banner_HEIGHT_PIXELS()
    {
        int dp = 50;
        float density = NS_AdMobVelvavel.DisplayMetrics_v1_COPED_FROM_LABYRINTH_GAME.DisplayMetrics.density;
         Banner_HEIGHT_PIXELS = (int)(density * dp) ;
    }



}
}
