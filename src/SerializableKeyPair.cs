/*
 * A category number paired with its name, serializable for UserSettings.
 */
namespace TubeStar
{
    using System;

    [Serializable]
    public class SerializableKeyPair
    {
        public int Key;
        public string Value;
    }
}
