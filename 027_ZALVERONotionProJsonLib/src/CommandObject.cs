/*
 * Carries a message's command code, which Json.NET maps to the JSON key "cd".
 */
using System;

namespace ZALVERO.NotionProJsonLib
{
    [Serializable]
    public class CommandObject
    {
        /// <summary>
        /// Command
        /// </summary>
        [Newtonsoft.Json.JsonProperty("cd")]
        public JsonCommand command { get; set; }
    }
}
