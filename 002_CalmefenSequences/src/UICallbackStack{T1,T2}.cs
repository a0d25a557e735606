/*
 * Event stack with two arguments, handed to the top callback only; with an empty stack nothing
 * happens.
 */
using System;

public class UICallbackStack<T1, T2> : UICallbackStackBase<Action<T1, T2>>
{
	public UICallbackStack(string name) : base(name)
	{
	}

	public void Invoke(T1 arg1, T2 arg2)
	{
		if (base.ActiveCallback != null)
		{
			base.ActiveCallback(arg1, arg2);
		}
		else
		{
			base.NoCallbackError();
		}
	}
}
