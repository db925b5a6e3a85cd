/*
 * Turns any object into indented JSON text with LitJson's JsonMapper, writes it into a
 * StringBuilder and returns the result.
 */
using UnityEngine;
using LitJson;

public static class JSON  {
	public static string ToJson<T>(T obj, int indentLevel = 4) {
		System.Text.StringBuilder builder = new System.Text.StringBuilder();
		JsonWriter writer = new JsonWriter(builder);
		writer.PrettyPrint = true;
		writer.IndentValue = indentLevel;
		JsonMapper.ToJson(obj, writer);
		return builder.ToString();
	}
}
