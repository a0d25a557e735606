/*
 * Event stack with one argument, such as a service message, sent to the top callback only.
 */
using System;

public class UICallbackStack<T1> : UICallbackStackBase<Action<T1>>
{
	public UICallbackStack(string name) : base(name)
	{
	}

	public void Invoke(T1 arg1)
	{
		if (base.ActiveCallback != null)
		{
			base.ActiveCallback(arg1);
		}
		else
		{
			base.NoCallbackError();
		}
	}
}
