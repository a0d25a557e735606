/*
 * Base state whose empty Begin, End and Update hooks subclasses override.
 */
namespace Hello.ApplicationStateMachine
{
	public class ApplicationState
	{
		public virtual void Begin() {	}

		public virtual void End() {}

		public virtual void Update() {}
	}
}
