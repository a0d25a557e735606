using System;
using System.Linq;
using System.Reflection;
using Hello.Validation;
using UnityEngine;
using UnityEngine.SceneManagement;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
	/// <summary>
	/// The scenes' part, which tests play: scenes are engine data and are not written, so once the
	/// stand-in loads one (empty), this builds the objects it would hold: the Gui scene's ViewManager
	/// with every view, or an arena's ArenaRoot, each with the children and components it looks up.
	/// </summary>
	public static class GuiScene
	{
		static bool _installed;

		public static void Install()
		{
			if (_installed) return;
			_installed = true;
			SceneManager.sceneLoaded += (scene, mode) =>
			{
				if (scene.name == "Gui") BuildGui();
				else if (Enum.IsDefined(typeof(Arena), scene.name)) ((ArenaRoot)Build(typeof(ArenaRoot), scene.name)).arena = (Arena)Enum.Parse(typeof(Arena), scene.name);
			};
		}

		public static ViewManager BuildGui()
		{
			ViewManager manager = new GameObject("ViewManager").AddComponent<ViewManager>();
			foreach (Type type in typeof(View).Assembly.GetTypes().Where(t => t.IsSubclassOf(typeof(View)) && !t.IsAbstract && !t.ContainsGenericParameters))
				Build(type, type.Name).transform.SetParent(manager.transform);
			return manager;
		}

		public static Component Build(Type type, string name)
		{
			GameObject gameObject = new GameObject(name);
			gameObject.SetActive(false);
			if (type.IsSubclassOf(typeof(View)))
			{
				gameObject.AddComponent<Camera>();
				gameObject.AddComponent<tk2dUICamera>();
				Child(gameObject.transform, "Root");
			}
			Component component = gameObject.AddComponent(type);
			Fill(component, 0);
			// Made again on the finished children, so that what it caches on its first validation is whole, as in a scene.
			UnityEngine.Object.DestroyImmediate(component);
			component = gameObject.AddComponent(type);
			Fill(component, 0);
			gameObject.SetActive(true);
			return component;
		}

		static Type Concrete(Type type)
		{
			return type.IsAbstract ? type.Assembly.GetTypes().FirstOrDefault(t => t.IsSubclassOf(type) && !t.IsAbstract) : type;
		}

		static Component Add(Transform at, Type type)
		{
			if (typeof(Button).IsAssignableFrom(type)) Child(at, "Text").gameObject.AddComponent<tk2dTextMesh>();
			if (type == typeof(TkdAvatarNew)) Child(at, "Body").gameObject.AddComponent<SkinnedMeshRenderer>();
			return at.gameObject.AddComponent(type);
		}

		static Transform Child(Transform parent, string name)
		{
			Transform child = parent.Find(name);
			if (child != null) return child;
			child = new GameObject(name).transform;
			child.SetParent(parent);
			return child;
		}

		/// <summary>Gives the component what the scene would have wired: its public object fields and every element its validation looks up.</summary>
		static void Fill(Component component, int depth)
		{
			if (component == null || depth > 5) return;
			foreach (FieldInfo field in component.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
			{
				if (field.GetValue(component) as UnityEngine.Object != null) continue;
				if (field.FieldType.IsSubclassOf(typeof(ScriptableObject)) && !field.FieldType.IsAbstract)
				{
					ScriptableObject asset = ScriptableObject.CreateInstance(field.FieldType);
					foreach (FieldInfo art in field.FieldType.GetFields().Where(f => f.FieldType.IsArray && f.FieldType.GetElementType().IsSubclassOf(typeof(UnityEngine.Object))))
					{
						Array one = Array.CreateInstance(art.FieldType.GetElementType(), 1);
						one.SetValue(Resources.Load(field.Name, art.FieldType.GetElementType()), 0);
						art.SetValue(asset, one);
					}
					field.SetValue(component, asset);
					continue;
				}
				Type type = field.FieldType == typeof(GameObject) ? typeof(Transform) : Concrete(field.FieldType);
				if (type == null || !typeof(Component).IsAssignableFrom(type) || type.IsSubclassOf(typeof(View))) continue;
				Transform child = Child(component.transform, field.Name);
				Component value = type == typeof(Transform) ? child : child.GetComponent(type) ?? Add(child, type);
				field.SetValue(component, field.FieldType == typeof(GameObject) ? (object)child.gameObject : value);
				if (value != child) Fill(value, depth + 1);
			}
			ValidatableMonoBehaviour validatable = component as ValidatableMonoBehaviour;
			for (int i = 0; validatable != null && i < 100; i++)
			{
				FindComponentResult missing = null;
				// A view may use an element right after looking it up, before it is there: the lookup has been reported by then.
				try { validatable.Validate(r => { if (missing == null && !r.success) missing = r as FindComponentResult; }); }
				catch (Exception) { }
				if (missing == null) return;
				Transform at = validatable.FindTransform(missing.searchPath);
				if (at == null)
				{
					at = validatable.transform;
					foreach (string part in missing.searchPath.Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries).Where(p => p != "*"))
						at = Child(at, part);
				}
				if (missing.searchPath == "*") at = Child(validatable.transform, missing.componentType.Name);
				Type type = Concrete(missing.componentType);
				if (missing is FailedValidating) Fill(at.GetComponent(type), depth + 1);
				else if (type != null && typeof(Component).IsAssignableFrom(type) && at.GetComponent(type) == null) Fill(Add(at, type), depth + 1);
			}
		}
	}
}
