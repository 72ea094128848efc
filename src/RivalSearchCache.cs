/*
 * Rival search entries plus CacheTime, which is set to the local time at construction.
 */
namespace TubeStar
{
    using System;
    using System.Collections.Generic;

    [Serializable]
    public class RivalSearchCache
    {
        public DateTime CacheTime = DateTime.Now;
        public List<RivalKeyPair> SearchCache;
    }
}
