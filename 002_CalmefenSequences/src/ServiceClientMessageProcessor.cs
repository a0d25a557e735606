/*
 * Routes each message to the single handler registered for its exact runtime type; Add wraps a
 * typed callback in a cast, and Process looks it up.
 */
using System;
using System.Collections.Generic;

public class ServiceClientMessageProcessor
{
	private Dictionary<Type, Action<object>> _callbacks;

	public ServiceClientMessageProcessor()
	{
		this._callbacks = new Dictionary<Type, Action<object>>();
	}

	public void Add<T>(Action<T> callback)
	{
		// Dictionary.Add throws if a handler for this type already exists.
		this._callbacks.Add(typeof(T), delegate(object message)
		{
			callback((T)message);
		});
	}

	public void Process(object message)
	{
		if (message == null)
		{
			return;
		}
		Action<object> action;
		// Matches the exact type only, so subclasses aren't routed, and unregistered or null
		// messages are dropped.
		if (this._callbacks.TryGetValue(message.GetType(), out action))
		{
			action(message);
		}
	}
}
