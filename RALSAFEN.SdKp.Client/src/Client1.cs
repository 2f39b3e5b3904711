/*
 * Serializable data holder: a user id, an event string and a list of string key/value pairs, with
 * no logic.
 */
using System;
using System.Collections.Generic;

namespace RALSAFEN.SdKp.Client
{
    [Serializable]
    public class Client1
    {
        //user id
        public string UserId { get; set; }
        //事件
        public string Event { get; set; }
        //接听端
        public List<KeyValuePair<string, string>> Clients { get; set; }

    }

}
