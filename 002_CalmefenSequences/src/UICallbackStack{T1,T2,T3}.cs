/*
 * Event stack with three arguments: Invoke passes them to the top callback only and does nothing
 * when the stack is empty.
 */
using System;

public class UICallbackStack<T1, T2, T3> : UICallbackStackBase<Action<T1, T2, T3>>
{
	public UICallbackStack(string name) : base(name)
	{
	}

	public void Invoke(T1 arg1, T2 arg2, T3 arg3)
	{
		if (base.ActiveCallback != null)
		{
			base.ActiveCallback(arg1, arg2, arg3);
		}
		else
		{
			base.NoCallbackError();
		}
	}
}
