/*
 * Per-battle state handed to every army: the owning service and one System.Random seeded once, so
 * the same seed replays the same sequence of rolls.
 */
namespace BattleLogic
{
    public class BattleContext
    {
        public BattleService Service;
        public int Seed;

        public System.Random RanGen;

        public BattleContext(BattleService service, int seed)
        {
            Service = service;
            Seed = seed;
            RanGen = new System.Random(Seed);
        }
    }
}
