// Plain stand-in for VascoGames Rateme: no rating prompt offline, the level's callback runs at once
using System;

namespace VascoGames.Rateme
{
    public class RatemeLevelHandler
    {
        static readonly RatemeLevelHandler instance = new RatemeLevelHandler();

        public static RatemeLevelHandler GetInstance()
        {
            return instance;
        }

        public void CompleteLevel(string level, Action then)
        {
            then();
        }
    }
}
