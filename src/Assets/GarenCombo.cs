/*
 * Raises a kill combo capped at five on each kill, counting the kill and keeping the run's best
 * combo in Data.
 */
using UnityEngine;

//击杀连击，最多5颗星
public class GarenCombo
{
    private static int combo;

    public static void ThrowCombo(Vector3 position, int point)
    {
        if (combo < 5)
        {
            combo++;
        }
        Data.GetData().SetEnemy();
        Data.GetData().SetBonus(combo);
    }

    public static void ResetCombo()
    {
        combo = 0;
    }
}
