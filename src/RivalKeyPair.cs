/*
 * One cached rival search, a string key with its string value.
 */
namespace TubeStar
{
    using System;

    [Serializable]
    public class RivalKeyPair
    {
        public string Key;
        public string Value;
    }
}
