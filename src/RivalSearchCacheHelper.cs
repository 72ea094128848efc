/*
 * Keeps a process-wide cache of rival search results keyed by string and saves it to a binary file
 * under the app's persistent data path. The lazily created instance loads that file once, in its
 * constructor. Lookups and additions then work on the in-memory list, and every addition or expiry
 * rewrites the whole file. A lookup clears all entries at once when the stored cache time is more
 * than seven days old.
 */
namespace TubeStar
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Runtime.Serialization.Formatters.Binary;
    using UnityEngine;

    public class RivalSearchCacheHelper
    {
        static RivalSearchCacheHelper _instance;
        RivalSearchCache _cache;

        public RivalSearchCacheHelper()
        {
            // Start from an empty cache so the helper still works when no file exists; LoadData
            // replaces it when one can be read.
            _cache = new RivalSearchCache();
            LoadData();
        }

        public static RivalSearchCacheHelper Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new RivalSearchCacheHelper();
                }
                return _instance;
            }
        }

        public string TryGetRivalCacheSearch(string key)
        {
            if (_cache.SearchCache == null)
            {
                _cache.SearchCache = new List<RivalKeyPair>();
            }

            // Expiry applies to the whole cache: with CacheTime on day 0, a lookup on day 8
            // empties the list, restarts the clock at now and returns a miss even for a stored
            // key.
            if (_cache.CacheTime < DateTime.Now.AddDays(-7))
            {
                _cache.SearchCache = new List<RivalKeyPair>();
                _cache.CacheTime = DateTime.Now;
                SaveData();
                return null;
            }

            // This is a linear scan, and the first pair with an equal key wins.
            foreach (var pair in _cache.SearchCache)
            {
                if (pair.Key == key)
                {
                    return pair.Value;
                }
            }
            return null;
        }

        public void AddRivalCacheSearch(string key, string value)
        {
            if (_cache.SearchCache == null)
            {
                _cache.SearchCache = new List<RivalKeyPair>();
            }
            bool replaced = false;
            // Updating the matching pair in place keeps each key to one entry; adding does not
            // refresh CacheTime.
            foreach (var p in _cache.SearchCache)
            {
                if (p.Key == key)
                {
                    p.Value = value;
                    replaced = true;
                    break;
                }
            }
            if (!replaced)
            {
                _cache.SearchCache.Add(new RivalKeyPair { Key = key, Value = value });
            }
            SaveData();
        }

        void LoadData()
        {
            if (File.Exists(CacheFile))
            {
                BinaryFormatter bf = new BinaryFormatter();
                using (FileStream file = File.Open(CacheFile, FileMode.Open))
                {
                    try
                    {
                        _cache = (RivalSearchCache)bf.Deserialize(file);
                    }
                    catch
                    {
                        _cache = new RivalSearchCache();
                    }
                }
            }
        }

        public void SaveData()
        {
            BinaryFormatter bf = new BinaryFormatter();
            // File.Create truncates any existing file, so each save writes the full cache from
            // scratch.
            using (FileStream file = File.Create(CacheFile))
            {
                bf.Serialize(file, _cache);
            }
        }

        string CacheFile
        {
            get
            {
                return Application.persistentDataPath + "/rivalcache.bin";
            }
        }
    }
}
