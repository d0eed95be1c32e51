// The start: loads the scene "showroom" or "game" as the editor plays a testing build, then reads
// lines from standard input until it ends:
//   wait SECONDS             advances the frames of that time
//   key NAME                 a key down for one frame (Escape)
//   send OBJECT METHOD [ARG...]  calls the method on the object's components, as NGUI buttons and
//                            event triggers do; or, for a class, its static method or the method
//                            of its instance; a field's name prints its value
//   touch X Y [DX]           an NGUI press at that screen point, a drag of DX pixels, a release
//   show                     prints the scene as a player would see it
using System;
using System.Globalization;
using System.Reflection;
using System.Text.Json;
using System.Text.Json.Serialization;
using UnityEngine;

public static class Program
{
	public static int Main(string[] args)
	{
		if (args.Length != 1 || (args[0] != "showroom" && args[0] != "game"))
		{
			Console.Error.WriteLine("usage: dotnet run --project example -- showroom|game");
			return 2;
		}
		Application.isEditor = true;
		AppSettings.TESTING = true;
		if (args[0] == "showroom")
			Scenes.Showroom();
		else
			Scenes.Game();
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			string[] words = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0)
				continue;
			Console.WriteLine("> " + line.Trim());
			try
			{
				Run(words);
			}
			catch (Exception e)
			{
				Console.WriteLine("error: " + (e.InnerException ?? e).Message);
			}
		}
		return 0;
	}

	private static void Run(string[] words)
	{
		switch (words[0])
		{
			case "wait":
				Host.Wait(Number(words[1]));
				break;
			case "key":
				Host.Press((KeyCode)Enum.Parse(typeof(KeyCode), words[1]));
				break;
			case "touch":
				UICamera.Touch(new Vector2(Number(words[1]), Number(words[2])), words.Length > 3 ? Number(words[3]) : 0f);
				break;
			case "show":
				Console.Write(Host.Show());
				break;
			case "send":
				Send(words[1], words[2], words[3..]);
				break;
			default:
				Console.WriteLine("unknown command: " + words[0]);
				break;
		}
	}

	private static void Send(string target, string method, string[] args)
	{
		GameObject go = GameObject.Find(target);
		if (go == null)
		{
			// a class: its static method, or the method of its instance held in a static field
			Type type = typeof(ShowRoomManager).Assembly.GetType(target) ?? typeof(Host).Assembly.GetType(target);
			FieldInfo instance = type == null ? null : Array.Find(type.GetFields(BindingFlags.Public | BindingFlags.Static), f => f.FieldType == type);
			if (type == null || !Call(type, instance == null ? null : instance.GetValue(null), method, args))
				Console.WriteLine("nothing named " + target + " has " + method);
			return;
		}
		bool called = false;
		foreach (Component c in go.GetComponents<Component>())
			called |= Call(c.GetType(), c, method, args);
		if (!called)
			Console.WriteLine(target + " has no " + method);
	}

	// Calls the method with these arguments, read as its parameters' types, and prints its result.
	private static bool Call(Type type, object target, string method, string[] args)
	{
		BindingFlags flags = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static | (target == null ? BindingFlags.Default : BindingFlags.Instance);
		foreach (MethodInfo m in type.GetMethods(flags))
		{
			ParameterInfo[] parameters = m.GetParameters();
			if (m.Name != method || args.Length > parameters.Length || (args.Length < parameters.Length && !parameters[args.Length].IsOptional))
				continue;
			object[] values = new object[parameters.Length];
			for (int i = 0; i < parameters.Length; i++)
				values[i] = i < args.Length ? Read(args[i], parameters[i].ParameterType) : parameters[i].DefaultValue;
			object result = m.Invoke(target, values);
			if (m.ReturnType != typeof(void))
				Console.WriteLine(result is UnityEngine.Object || result is IConvertible || result == null ? result : JsonSerializer.Serialize(result, new JsonSerializerOptions { IncludeFields = true, Converters = { new JsonStringEnumConverter() } }));
			return true;
		}
		FieldInfo field = type.GetField(method, flags);
		if (field != null)
			Console.WriteLine(field.GetValue(target));
		return field != null;
	}

	private static object Read(string text, Type type)
	{
		if (type == typeof(Vector3))
		{
			string[] xyz = text.Split(',');
			return new Vector3(Number(xyz[0]), Number(xyz[1]), Number(xyz[2]));
		}
		if (type == typeof(Quaternion))
			return Quaternion.Euler(0f, 0f, Number(text));
		if (type == typeof(AudioClip))
			return typeof(SolvaRaAudioManager).GetField(text).GetValue(SolvaRaAudioManager.ins);
		if (type == typeof(GameObject))
			return GameObject.Find(text);
		if (typeof(Component).IsAssignableFrom(type))
			return GameObject.Find(text).GetComponent(type);
		if (type.IsEnum)
			return Enum.Parse(type, text);
		return Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
	}

	private static float Number(string text)
	{
		return float.Parse(text, CultureInfo.InvariantCulture);
	}
}
