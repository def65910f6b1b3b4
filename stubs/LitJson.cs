// Stand-in for LitJson, written from LorleVik's calls only: reads JSON through the framework's
// JavaScriptSerializer (System.Web.Extensions).
using System;
using System.Collections.Generic;
using System.Web.Script.Serialization;

namespace LitJson
{
    public class JsonData
    {
        private object value;

        public JsonData(object value)
        {
            this.value = value;
        }

        public JsonData this[string name]
        {
            // A JSON null here gives a JsonData whose ToString returns an empty string in this
            // stub, unlike LitJson, whose indexer returns null.
            get { return new JsonData(((IDictionary<string, object>)this.value)[name]); }
        }

        public override string ToString()
        {
            return Convert.ToString(this.value);
        }
    }

    public class JsonMapper
    {
        public static JsonData ToObject(string json)
        {
            return new JsonData(new JavaScriptSerializer().DeserializeObject(json));
        }
    }
}
