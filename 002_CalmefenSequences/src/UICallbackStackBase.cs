/*
 * Keeps a stack of named delegates where only the top one is active, so a screen pushed later
 * hides earlier listeners until it pops. Pop removes the top entry only when its name matches, so
 * pops have to come in reverse push order and a mismatched name leaves the stack unchanged. An
 * empty stack gives a null callback and the name "[NONE]", and the Type overloads use the type's
 * FullName as the name.
 */
using System;
using System.Collections.Generic;

public abstract class UICallbackStackBase<T> where T : class
{
	private struct Callback
	{
		public string Name;

		public T Delegate;
	}

	private string name;

	private Stack<Callback> stack = new Stack<Callback>();

	public string Name
	{
		get
		{
			return this.name;
		}
	}

	public string ActiveName
	{
		get
		{
			if (this.stack.Count > 0)
			{
				return this.stack.Peek().Name;
			}
			return "[NONE]";
		}
	}

	public T ActiveCallback
	{
		get
		{
			if (this.stack.Count > 0)
			{
				return this.stack.Peek().Delegate;
			}
			return null;
		}
	}

	public UICallbackStackBase(string name)
	{
		this.name = (name ?? "[NoName]");
	}

	public bool Check(Type type)
	{
		return this.Check(type.FullName);
	}

	public bool Check(string name)
	{
		// Compares with the top entry only, so an entry lower in the stack doesn't count.
		return this.ActiveName == name;
	}

	public void Push(Type type, T callback)
	{
		this.Push(type.FullName, callback);
	}

	public void Push(string name, T callback)
	{
		this.stack.Push(new Callback
		{
			Name = name,
			Delegate = callback
		});
	}

	public void Pop(Type type)
	{
		this.Pop(type.FullName);
	}

	public void Pop(string name)
	{
		if (this.stack.Count > 0 && this.stack.Peek().Name == name)
		{
			this.stack.Pop();
		}
	}

	protected void NoCallbackError()
	{
	}
}
