/*
 * Serializable class holding five string auto-properties and no logic of its own.
 */
using System;

namespace RALSAFEN.SdKp.Client
{
    [Serializable]
    public class Message1
    {
        public string I { get; set; }

        public string T { get; set; }

        public string C { get; set; }

        public string R { get; set; }

        public string M { get; set; }

    }

}
