/// <summary>
/// Holds an endpoint, lowercased on construction, with named parameters; ToDisplayText writes each
/// pair as a "key : value" line ending in a newline, or returns an empty string when the dictionary
/// is null.
/// </summary>
public struct RequestParams{public string Endpoint;public System.Collections.Generic.Dictionary<string,object>Parameters;public string ToDisplayText(){if(Parameters==null){return string.Empty;}string text=string.Empty;foreach(System.Collections.Generic.KeyValuePair<string,object>pair in Parameters){text=text+pair.Key+" : ";text=text+pair.Value.ToString()+"\n";}return text;}public RequestParams(string endpoint,System.Collections.Generic.Dictionary<string,object>parameters){Endpoint=endpoint.ToLower();Parameters=parameters;}}
