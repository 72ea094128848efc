/*
 * Holds the user's settings in a lazily created singleton backed by a binary file in the
 * persistent data path. The constructor loads any saved settings and falls back to defaults when
 * the file can't be deserialized. Each property setter and each custom category addition writes
 * the whole settings object back to disk at once, so no separate save call is needed after a
 * change. Custom category names are kept as a list of integer-keyed pairs that is searched
 * linearly.
 */
namespace TubeStar
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Runtime.Serialization.Formatters.Binary;
    using UnityEngine;

    public class UserData
    {
        static UserData _instance;
        UserSettings _settings;

        public UserData()
        {
            _settings = new UserSettings();
            LoadData();
        }

        public static UserData Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new UserData();
                }
                return _instance;
            }
        }

        // Settings

        public DateTime? PromoDate
        {
            get
            {
                return _settings.PromoDate;
            }
            set
            {
                // Because every assignment persists, setting three properties in a row writes the
                // file three times.
                _settings.PromoDate = value;
                SaveData();
            }
        }

        public string Language
        {
            get
            {
                return _settings.Language;
            }
            set
            {
                _settings.Language = value;
                SaveData();
            }
        }

        public int? VideoCategoryIndex
        {
            get
            {
                return _settings.VideoCategoryIndex;
            }
            set
            {
                _settings.VideoCategoryIndex = value;
                SaveData();
            }
        }

        public string TryGetCategoryString(int key)
        {
            // A null list is replaced with an empty one in memory only; nothing is saved until a
            // later write.
            if (_settings.CustomCategoryNames == null)
            {
                _settings.CustomCategoryNames = new List<SerializableKeyPair>();
            }
            foreach (var pair in _settings.CustomCategoryNames)
            {
                if (pair.Key == key)
                {
                    return pair.Value;
                }
            }
            return null;
        }

        public void AddCustomCategory(int key, string value)
        {
            if (_settings.CustomCategoryNames == null)
            {
                _settings.CustomCategoryNames = new List<SerializableKeyPair>();
            }
            bool replaced = false;
            // This overwrites the first pair with the same key, so repeated calls for key 3 leave
            // one entry holding the latest name.
            foreach (var p in _settings.CustomCategoryNames)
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
                _settings.CustomCategoryNames.Add(new SerializableKeyPair { Key = key, Value = value });
            }
            SaveData();
        }

        void LoadData()
        {
            if (File.Exists(SettingsFile))
            {
                BinaryFormatter bf = new BinaryFormatter();
                using (FileStream file = File.Open(SettingsFile, FileMode.Open))
                {
                    // Only deserialization errors are caught here, such as a corrupt or
                    // incompatible file; errors from opening the file still propagate out of the
                    // constructor.
                    try
                    {
                        _settings = (UserSettings)bf.Deserialize(file);
                    }
                    catch
                    {
                        _settings = new UserSettings();
                    }
                }
            }
        }

        public void SaveData()
        {
            BinaryFormatter bf = new BinaryFormatter();
            // File.Create truncates any existing file before the settings are written.
            using (FileStream file = File.Create(SettingsFile))
            {
                bf.Serialize(file, _settings);
            }
        }

        string SettingsFile
        {
            get
            {
                return Application.persistentDataPath + "/settings.bin";
            }
        }
    }
}
