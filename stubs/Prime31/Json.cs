// Stand-in for the Prime31 JSON helpers (not the real library): both hand on to System.Text.Json.
using System.Text.Json;

namespace Prime31
{
	public static class Json
	{
		public static string encode(object obj)
		{
			return JsonSerializer.Serialize(obj, new JsonSerializerOptions { IncludeFields = true });
		}
	}

	public static class JsonFormatter
	{
		public static string prettyPrint(string json)
		{
			using (JsonDocument doc = JsonDocument.Parse(json))
				return JsonSerializer.Serialize(doc.RootElement, new JsonSerializerOptions { WriteIndented = true });
		}
	}
}
