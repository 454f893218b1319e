// The start: does the engine's part for the game's scripts on the stand-in in stubs/UnityEngine.
// It registers the scenes, loads the menu, and turns each line typed into a call and a frame.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;

public static class Host
{
	public static void Main()
	{
		Start("Menu");
		string line;
		while ((line = Console.ReadLine()) != null && Run(line))
		{
		}
	}

	public static void Start(string scene)
	{
		Engine.quit = false;
		Scenes.Register();
		Engine.Load(scene);
		Engine.Frame();
	}

	/// <summary>
	/// Runs one command and the frames after it; false once the program ends.
	/// </summary>
	public static bool Run(string line)
	{
		string[] words = Regex.Matches(line, "\"([^\"]*)\"|\\S+").Select(m => m.Groups[1].Success ? m.Groups[1].Value : m.Value).ToArray();
		if (words.Length == 0)
			return true;
		if (words[0] == "quit")
			return false;
		int frames = 1;
		try
		{
			if (words[0] == "wait")
				frames = (int)Math.Round(float.Parse(words[1], CultureInfo.InvariantCulture) * 30);
			else if (words[0] == "key")
				Engine.key = Enum.Parse<KeyCode>(words[1]);
			else if (words[0] == "show")
				foreach (GameObject o in Engine.objects.Where(o => o.transform.parent == null))
					Show(o, "");
			else
				Call(words[0], words.Length > 1 ? words[1] : "", words.Skip(2).ToArray());
		}
		catch (Exception e)
		{
			Console.WriteLine((e.InnerException ?? e).Message);
		}
		for (int i = 0; i < frames && !Engine.quit; i++)
		{
			long loaded = Engine.loaded;
			Engine.Frame();
			if (Engine.loaded != loaded)
			{
				// The new scene's first frame runs before the player can act, as on the phone.
				Console.WriteLine("Scene: " + Engine.scene);
				Engine.Frame();
			}
		}
		return !Engine.quit;
	}

	/// <summary>
	/// Calls a public method, or sets or prints a public field or property, of an active object's
	/// components, or of a class's statics.
	/// </summary>
	static void Call(string name, string member, string[] args)
	{
		GameObject target = GameObject.Find(name);
		Type type = typeof(Host).Assembly.GetTypes().FirstOrDefault(t => t.Name == name);
		if (target == null && type == null)
		{
			Console.WriteLine("No active object or class is named " + name);
			return;
		}
		BindingFlags flags = BindingFlags.Public | (target != null ? BindingFlags.Instance : BindingFlags.Static);
		foreach (object owner in target != null ? target.components.ToArray() : new object[] { null })
		{
			Type ownerType = owner != null ? owner.GetType() : type;
			MethodInfo method = ownerType.GetMethods(flags).FirstOrDefault(m => m.Name == member && m.GetParameters().Length == args.Length);
			FieldInfo field = ownerType.GetField(member, flags);
			PropertyInfo property = ownerType.GetProperty(member, flags);
			if (method != null)
			{
				object result = method.Invoke(owner, method.GetParameters().Select((p, i) => Parse(args[i], p.ParameterType)).ToArray());
				if (method.ReturnType != typeof(void))
					Console.WriteLine(result ?? "null");
			}
			else if (field != null && args.Length == 0)
				Console.WriteLine(field.GetValue(owner) ?? "null");
			else if (field != null)
				field.SetValue(owner, Parse(args[0], field.FieldType));
			else if (property != null && args.Length == 0)
				Console.WriteLine(property.GetValue(owner) ?? "null");
			else if (property != null)
				property.SetValue(owner, Parse(args[0], property.PropertyType));
			else
				continue;
			return;
		}
		Console.WriteLine(name + " has no " + member);
	}

	static object Parse(string arg, Type type)
	{
		if (type == typeof(GameObject))
			return GameObject.Find(arg);
		if (typeof(Component).IsAssignableFrom(type))
			return GameObject.Find(arg)?.GetComponent(type);
		return Convert.ChangeType(arg, type, CultureInfo.InvariantCulture);
	}

	static void Show(GameObject o, string indent)
	{
		if (!o.activeSelf)
			return;
		Text text = o.GetComponent<Text>();
		Slider slider = o.GetComponent<Slider>();
		Console.WriteLine(indent + o.name + (text != null ? ": " + text : "") + (slider != null ? " = " + slider : ""));
		foreach (Transform child in o.transform.children)
			Show(child.gameObject, indent + "  ");
	}
}
