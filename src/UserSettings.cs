/*
 * Saved user preferences; the nullable fields stay null until set, and CustomCategoryNames maps
 * category numbers to names.
 */
namespace TubeStar
{
    using System;
    using System.Collections.Generic;

    [Serializable]
    public class UserSettings
    {
        public DateTime? PromoDate;
        public string Language;
        public int? VideoCategoryIndex;
        public List<SerializableKeyPair> CustomCategoryNames;
    }
}
