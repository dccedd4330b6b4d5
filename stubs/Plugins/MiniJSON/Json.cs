// Stand-in for the MiniJSON script: serialisation handed on to System.Text.Json, written from this
// project's call (Demo), not MiniJSON's code.
using System.Text.Encodings.Web;
using System.Text.Json;

namespace MiniJSON
{
	public static class Json
	{
		/// <summary>The JSON text of obj (dictionaries become objects, lists arrays).</summary>
		static readonly JsonSerializerOptions options = new JsonSerializerOptions { Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping };

		public static string Serialize(object obj)
		{
			return JsonSerializer.Serialize(obj, obj != null ? obj.GetType() : typeof(object), options);
		}
	}
}
