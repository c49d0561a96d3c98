/*
 * Json.NET data classes. Each item maps the JSON keys "descr" and "link" to Description and Link,
 * and the container keeps its items in a list under the key "items".
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace SeldeVia.JsonEntities
{
    public class ViewNodeItem
    {
        [JsonProperty("descr")]
        public string Description { get; set; }
        [JsonProperty("link")]
        public string Link { get; set; }
    }

    public class ViewNodeItems 
    {
        [JsonProperty("items")]
        List<ViewNodeItem> Items { get; set; }
    }

}
