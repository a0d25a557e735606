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
				else if (Enum.GetNames(typeof(Arena)).Contains(scene.name)) Build(typeof(ArenaRoot), scene.name);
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
			Component component = new GameObject(name).AddComponent(type);
			Fill(component, 0);
			return component;
		}

		static Type Concrete(Type type)
		{
			return type.IsAbstract ? type.Assembly.GetTypes().FirstOrDefault(t => t.IsSubclassOf(type) && !t.IsAbstract) : type;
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
				Type type = field.FieldType == typeof(GameObject) ? typeof(Transform) : Concrete(field.FieldType);
				if (type == null || !typeof(Component).IsAssignableFrom(type) || type.IsSubclassOf(typeof(View))) continue;
				Transform child = Child(component.transform, field.Name);
				Component value = type == typeof(Transform) ? child : child.GetComponent(type) ?? child.gameObject.AddComponent(type);
				field.SetValue(component, field.FieldType == typeof(GameObject) ? (object)child.gameObject : value);
				if (value != child) Fill(value, depth + 1);
			}
			ValidatableMonoBehaviour validatable = component as ValidatableMonoBehaviour;
			for (int i = 0; validatable != null && i < 100; i++)
			{
				FindComponentResult missing = null;
				validatable.Validate(r => { if (missing == null && !r.success) missing = r as FindComponentResult; });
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
				else if (type != null && typeof(Component).IsAssignableFrom(type) && at.GetComponent(type) == null) Fill(at.gameObject.AddComponent(type), depth + 1);
			}
		}
	}
}
