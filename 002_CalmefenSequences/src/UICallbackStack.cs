/*
 * Event stack with no arguments: Invoke calls only the top callback and does nothing when the
 * stack is empty.
 */
using System;

public class UICallbackStack : UICallbackStackBase<Action>
{
	public UICallbackStack(string name) : base(name)
	{
	}

	public void Invoke()
	{
		if (base.ActiveCallback != null)
		{
			base.ActiveCallback();
		}
		else
		{
			base.NoCallbackError();
		}
	}
}
