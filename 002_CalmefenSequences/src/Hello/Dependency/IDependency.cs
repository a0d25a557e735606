using System;

namespace Hello.Dependency
{
	/// <summary>
	/// Something a state needs before it begins: Load starts it, Update steps it each frame until
	/// isLoaded.
	/// </summary>
	public interface IDependency
	{
		void Load();
		void Update();
		bool isLoaded { get; }
	}

	/// <summary>
	/// Names a dependency type a state needs; a state may carry several.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequiredDependencyAttribute : Attribute
	{
		public readonly Type dependencyType;

		public RequiredDependencyAttribute(Type pDependencyType)
		{
			dependencyType = pDependencyType;
		}
	}
}
