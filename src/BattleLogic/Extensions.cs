/*
 * Shuffles a list in place by Fisher–Yates, drawing from a new unseeded System.Random instead of
 * the battle's seeded generator.
 */
using System.Collections.Generic;

namespace BattleLogic
{
    
    public static class Extensions
    {
        public static void Shuffle<T>(this IList<T> list)  
        {  
            var n = list.Count;  
            var rnd = new System.Random();  
            while (n > 1) {  
                var k = (rnd.Next(0, n) % n);  
                n--;  
                var value = list[k];  
                list[k] = list[n];  
                list[n] = value;  
            }  
        }  
    }
}
